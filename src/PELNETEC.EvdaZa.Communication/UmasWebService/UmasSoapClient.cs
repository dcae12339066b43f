namespace PELNETEC.EvdaZa.Communication.UmasWebService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UmasSoapClient : System.ServiceModel.ClientBase<UmasSoap>, UmasSoap {
        private System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate onBeginReadBolDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate onEndReadBolDelegate;
        
        private System.Threading.SendOrPostCallback onReadBolCompletedDelegate;

        private System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate onBeginWriteBolDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate onEndWriteBolDelegate;
        
        private System.Threading.SendOrPostCallback onWriteBolCompletedDelegate;

        private System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate onBeginWriteCmdDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate onEndWriteCmdDelegate;
        
        private System.Threading.SendOrPostCallback onWriteCmdCompletedDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate onBeginReadConsecutiveBolDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate onEndReadConsecutiveBolDelegate;
        
        private System.Threading.SendOrPostCallback onReadConsecutiveBolCompletedDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate onBeginReadMultipleBolDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate onEndReadMultipleBolDelegate;
        
        private System.Threading.SendOrPostCallback onReadMultipleBolCompletedDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate onBeginGetPlcStatusDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate onEndGetPlcStatusDelegate;
        
        private System.Threading.SendOrPostCallback onGetPlcStatusCompletedDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate onBeginGetVariablesInfosDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate onEndGetVariablesInfosDelegate;
        
        private System.Threading.SendOrPostCallback onGetVariablesInfosCompletedDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate onBeginGetAppliInfoDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate onEndGetAppliInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetAppliInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate onBeginGetPlcInfoDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate onEndGetPlcInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetPlcInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate onBeginReadBlockDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate onEndReadBlockDelegate;
        
        private System.Threading.SendOrPostCallback onReadBlockCompletedDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate onBeginGetConfIdDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate onEndGetConfIdDelegate;
        
        private System.Threading.SendOrPostCallback onGetConfIdCompletedDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate onBeginReadModuleDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate onEndReadModuleDelegate;
        
        private System.Threading.SendOrPostCallback onReadModuleCompletedDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate onBeginIOExchangeDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate onEndIOExchangeDelegate;
        
        private System.Threading.SendOrPostCallback onIOExchangeCompletedDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate onBeginRB_IOExChangeDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate onEndRB_IOExChangeDelegate;
        
        private System.Threading.SendOrPostCallback onRB_IOExChangeCompletedDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate onEndCloseDelegate;

        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public UmasSoapClient() {
        }
        
        public UmasSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpC" +
                            "ookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<ReadBolCompletedEventArgs> ReadBolCompleted;
        
        public event System.EventHandler<WriteBolCompletedEventArgs> WriteBolCompleted;
        
        public event System.EventHandler<WriteCmdCompletedEventArgs> WriteCmdCompleted;
        
        public event System.EventHandler<ReadConsecutiveBolCompletedEventArgs> ReadConsecutiveBolCompleted;
        
        public event System.EventHandler<ReadMultipleBolCompletedEventArgs> ReadMultipleBolCompleted;
        
        public event System.EventHandler<GetPlcStatusCompletedEventArgs> GetPlcStatusCompleted;
        
        public event System.EventHandler<GetVariablesInfosCompletedEventArgs> GetVariablesInfosCompleted;
        
        public event System.EventHandler<GetAppliInfoCompletedEventArgs> GetAppliInfoCompleted;
        
        public event System.EventHandler<GetPlcInfoCompletedEventArgs> GetPlcInfoCompleted;
        
        public event System.EventHandler<ReadBlockCompletedEventArgs> ReadBlockCompleted;
        
        public event System.EventHandler<GetConfIdCompletedEventArgs> GetConfIdCompleted;
        
        public event System.EventHandler<ReadModuleCompletedEventArgs> ReadModuleCompleted;
        
        public event System.EventHandler<IOExchangeCompletedEventArgs> IOExchangeCompleted;
        
        public event System.EventHandler<RB_IOExChangeCompletedEventArgs> RB_IOExChangeCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult UmasSoap.BeginReadBol(ReadBolRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReadBol(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginReadBol(string Address, string Type, long ConfId, System.AsyncCallback callback, object asyncState) {
            ReadBolRequest inValue = new ReadBolRequest();
            inValue.Body = new ReadBolRequestBody();
            inValue.Body.Address = Address;
            inValue.Body.Type = Type;
            inValue.Body.ConfId = ConfId;
            return ((UmasSoap)(this)).BeginReadBol(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadBolResponse UmasSoap.EndReadBol(System.IAsyncResult result) {
            return base.Channel.EndReadBol(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private string EndReadBol(System.IAsyncResult result) {
            ReadBolResponse retVal = ((UmasSoap)(this)).EndReadBol(result);
            return retVal.Body.ReadBolResult;
        }
        
        private System.IAsyncResult OnBeginReadBol(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Address = ((string)(inValues[0]));
            string Type = ((string)(inValues[1]));
            long ConfId = ((long)(inValues[2]));
            return this.BeginReadBol(Address, Type, ConfId, callback, asyncState);
        }
        
        private object[] OnEndReadBol(System.IAsyncResult result) {
            string retVal = this.EndReadBol(result);
            return new object[] {
                    retVal};
        }
        
        private void OnReadBolCompleted(object state) {
            if ((this.ReadBolCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ReadBolCompleted(this, new ReadBolCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ReadBolAsync(string Address, string Type, long ConfId) {
            this.ReadBolAsync(Address, Type, ConfId, null);
        }
        
        public void ReadBolAsync(string Address, string Type, long ConfId, object userState) {
            if ((this.onBeginReadBolDelegate == null)) {
                this.onBeginReadBolDelegate = new System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate(this.OnBeginReadBol);
            }
            if ((this.onEndReadBolDelegate == null)) {
                this.onEndReadBolDelegate = new System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate(this.OnEndReadBol);
            }
            if ((this.onReadBolCompletedDelegate == null)) {
                this.onReadBolCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReadBolCompleted);
            }
            base.InvokeAsync(this.onBeginReadBolDelegate, new object[] {
                        Address,
                        Type,
                        ConfId}, this.onEndReadBolDelegate, this.onReadBolCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult UmasSoap.BeginWriteBol(WriteBolRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginWriteBol(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginWriteBol(string Address, string Type, long ConfId, string Value, System.AsyncCallback callback, object asyncState) {
            WriteBolRequest inValue = new WriteBolRequest();
            inValue.Body = new WriteBolRequestBody();
            inValue.Body.Address = Address;
            inValue.Body.Type = Type;
            inValue.Body.ConfId = ConfId;
            inValue.Body.Value = Value;
            return ((UmasSoap)(this)).BeginWriteBol(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WriteBolResponse UmasSoap.EndWriteBol(System.IAsyncResult result) {
            return base.Channel.EndWriteBol(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool EndWriteBol(System.IAsyncResult result) {
            WriteBolResponse retVal = ((UmasSoap)(this)).EndWriteBol(result);
            return retVal.Body.WriteBolResult;
        }
        
        private System.IAsyncResult OnBeginWriteBol(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Address = ((string)(inValues[0]));
            string Type = ((string)(inValues[1]));
            long ConfId = ((long)(inValues[2]));
            string Value = ((string)(inValues[3]));
            return this.BeginWriteBol(Address, Type, ConfId, Value, callback, asyncState);
        }
        
        private object[] OnEndWriteBol(System.IAsyncResult result) {
            bool retVal = this.EndWriteBol(result);
            return new object[] {
                    retVal};
        }
        
        private void OnWriteBolCompleted(object state) {
            if ((this.WriteBolCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.WriteBolCompleted(this, new WriteBolCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void WriteBolAsync(string Address, string Type, long ConfId, string Value) {
            this.WriteBolAsync(Address, Type, ConfId, Value, null);
        }
        
        public void WriteBolAsync(string Address, string Type, long ConfId, string Value, object userState) {
            if ((this.onBeginWriteBolDelegate == null)) {
                this.onBeginWriteBolDelegate = new System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate(this.OnBeginWriteBol);
            }
            if ((this.onEndWriteBolDelegate == null)) {
                this.onEndWriteBolDelegate = new System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate(this.OnEndWriteBol);
            }
            if ((this.onWriteBolCompletedDelegate == null)) {
                this.onWriteBolCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnWriteBolCompleted);
            }
            base.InvokeAsync(this.onBeginWriteBolDelegate, new object[] {
                        Address,
                        Type,
                        ConfId,
                        Value}, this.onEndWriteBolDelegate, this.onWriteBolCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult UmasSoap.BeginWriteCmd(ushort Rack, ushort Module, ushort Channel, ushort CmdValue, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginWriteCmd(Rack, Module, Channel, CmdValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool UmasSoap.EndWriteCmd(System.IAsyncResult result) {
            return base.Channel.EndWriteCmd(result);
        }
        
        private System.IAsyncResult OnBeginWriteCmd(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ushort Rack = ((ushort)(inValues[0]));
            ushort Module = ((ushort)(inValues[1]));
            ushort Channel = ((ushort)(inValues[2]));
            ushort CmdValue = ((ushort)(inValues[3]));
            return ((UmasSoap)(this)).BeginWriteCmd(Rack, Module, Channel, CmdValue, callback, asyncState);
        }
        
        private object[] OnEndWriteCmd(System.IAsyncResult result) {
            bool retVal = ((UmasSoap)(this)).EndWriteCmd(result);
            return new object[] {
                    retVal};
        }
        
        private void OnWriteCmdCompleted(object state) {
            if ((this.WriteCmdCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.WriteCmdCompleted(this, new WriteCmdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void WriteCmdAsync(ushort Rack, ushort Module, ushort Channel, ushort CmdValue) {
            this.WriteCmdAsync(Rack, Module, Channel, CmdValue, null);
        }
        
        public void WriteCmdAsync(ushort Rack, ushort Module, ushort Channel, ushort CmdValue, object userState) {
            if ((this.onBeginWriteCmdDelegate == null)) {
                this.onBeginWriteCmdDelegate = new System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate(this.OnBeginWriteCmd);
            }
            if ((this.onEndWriteCmdDelegate == null)) {
                this.onEndWriteCmdDelegate = new System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate(this.OnEndWriteCmd);
            }
            if ((this.onWriteCmdCompletedDelegate == null)) {
                this.onWriteCmdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnWriteCmdCompleted);
            }
            base.InvokeAsync(this.onBeginWriteCmdDelegate, new object[] {
                        Rack,
                        Module,
                        Channel,
                        CmdValue}, this.onEndWriteCmdDelegate, this.onWriteCmdCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult UmasSoap.BeginReadConsecutiveBol(ReadConsecutiveBolRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReadConsecutiveBol(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginReadConsecutiveBol(string Address, long Repeat, string Type, long ConfId, System.AsyncCallback callback, object asyncState) {
            ReadConsecutiveBolRequest inValue = new ReadConsecutiveBolRequest();
            inValue.Body = new ReadConsecutiveBolRequestBody();
            inValue.Body.Address = Address;
            inValue.Body.Repeat = Repeat;
            inValue.Body.Type = Type;
            inValue.Body.ConfId = ConfId;
            return ((UmasSoap)(this)).BeginReadConsecutiveBol(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadConsecutiveBolResponse UmasSoap.EndReadConsecutiveBol(System.IAsyncResult result) {
            return base.Channel.EndReadConsecutiveBol(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private ArrayOfString EndReadConsecutiveBol(System.IAsyncResult result) {
            ReadConsecutiveBolResponse retVal = ((UmasSoap)(this)).EndReadConsecutiveBol(result);
            return retVal.Body.ReadConsecutiveBolResult;
        }
        
        private System.IAsyncResult OnBeginReadConsecutiveBol(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Address = ((string)(inValues[0]));
            long Repeat = ((long)(inValues[1]));
            string Type = ((string)(inValues[2]));
            long ConfId = ((long)(inValues[3]));
            return this.BeginReadConsecutiveBol(Address, Repeat, Type, ConfId, callback, asyncState);
        }
        
        private object[] OnEndReadConsecutiveBol(System.IAsyncResult result) {
            ArrayOfString retVal = this.EndReadConsecutiveBol(result);
            return new object[] {
                    retVal};
        }
        
        private void OnReadConsecutiveBolCompleted(object state) {
            if ((this.ReadConsecutiveBolCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ReadConsecutiveBolCompleted(this, new ReadConsecutiveBolCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ReadConsecutiveBolAsync(string Address, long Repeat, string Type, long ConfId) {
            this.ReadConsecutiveBolAsync(Address, Repeat, Type, ConfId, null);
        }
        
        public void ReadConsecutiveBolAsync(string Address, long Repeat, string Type, long ConfId, object userState) {
            if ((this.onBeginReadConsecutiveBolDelegate == null)) {
                this.onBeginReadConsecutiveBolDelegate = new System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate(this.OnBeginReadConsecutiveBol);
            }
            if ((this.onEndReadConsecutiveBolDelegate == null)) {
                this.onEndReadConsecutiveBolDelegate = new System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate(this.OnEndReadConsecutiveBol);
            }
            if ((this.onReadConsecutiveBolCompletedDelegate == null)) {
                this.onReadConsecutiveBolCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReadConsecutiveBolCompleted);
            }
            base.InvokeAsync(this.onBeginReadConsecutiveBolDelegate, new object[] {
                        Address,
                        Repeat,
                        Type,
                        ConfId}, this.onEndReadConsecutiveBolDelegate, this.onReadConsecutiveBolCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult UmasSoap.BeginReadMultipleBol(ReadMultipleBolRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReadMultipleBol(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginReadMultipleBol(System.Collections.ObjectModel.ObservableCollection<Bol> BolList, long ConfId, System.AsyncCallback callback, object asyncState) {
            ReadMultipleBolRequest inValue = new ReadMultipleBolRequest();
            inValue.Body = new ReadMultipleBolRequestBody();
            inValue.Body.BolList = BolList;
            inValue.Body.ConfId = ConfId;
            return ((UmasSoap)(this)).BeginReadMultipleBol(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadMultipleBolResponse UmasSoap.EndReadMultipleBol(System.IAsyncResult result) {
            return base.Channel.EndReadMultipleBol(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private ArrayOfString EndReadMultipleBol(System.IAsyncResult result) {
            ReadMultipleBolResponse retVal = ((UmasSoap)(this)).EndReadMultipleBol(result);
            return retVal.Body.ReadMultipleBolResult;
        }
        
        private System.IAsyncResult OnBeginReadMultipleBol(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Bol> BolList = ((System.Collections.ObjectModel.ObservableCollection<Bol>)(inValues[0]));
            long ConfId = ((long)(inValues[1]));
            return this.BeginReadMultipleBol(BolList, ConfId, callback, asyncState);
        }
        
        private object[] OnEndReadMultipleBol(System.IAsyncResult result) {
            ArrayOfString retVal = this.EndReadMultipleBol(result);
            return new object[] {
                    retVal};
        }
        
        private void OnReadMultipleBolCompleted(object state) {
            if ((this.ReadMultipleBolCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ReadMultipleBolCompleted(this, new ReadMultipleBolCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ReadMultipleBolAsync(System.Collections.ObjectModel.ObservableCollection<Bol> BolList, long ConfId) {
            this.ReadMultipleBolAsync(BolList, ConfId, null);
        }
        
        public void ReadMultipleBolAsync(System.Collections.ObjectModel.ObservableCollection<Bol> BolList, long ConfId, object userState) {
            if ((this.onBeginReadMultipleBolDelegate == null)) {
                this.onBeginReadMultipleBolDelegate = new System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate(this.OnBeginReadMultipleBol);
            }
            if ((this.onEndReadMultipleBolDelegate == null)) {
                this.onEndReadMultipleBolDelegate = new System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate(this.OnEndReadMultipleBol);
            }
            if ((this.onReadMultipleBolCompletedDelegate == null)) {
                this.onReadMultipleBolCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReadMultipleBolCompleted);
            }
            base.InvokeAsync(this.onBeginReadMultipleBolDelegate, new object[] {
                        BolList,
                        ConfId}, this.onEndReadMultipleBolDelegate, this.onReadMultipleBolCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult UmasSoap.BeginGetPlcStatus(GetPlcStatusRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPlcStatus(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetPlcStatus(System.AsyncCallback callback, object asyncState) {
            GetPlcStatusRequest inValue = new GetPlcStatusRequest();
            inValue.Body = new GetPlcStatusRequestBody();
            return ((UmasSoap)(this)).BeginGetPlcStatus(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPlcStatusResponse UmasSoap.EndGetPlcStatus(System.IAsyncResult result) {
            return base.Channel.EndGetPlcStatus(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private PlcStatus EndGetPlcStatus(System.IAsyncResult result) {
            GetPlcStatusResponse retVal = ((UmasSoap)(this)).EndGetPlcStatus(result);
            return retVal.Body.GetPlcStatusResult;
        }
        
        private System.IAsyncResult OnBeginGetPlcStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetPlcStatus(callback, asyncState);
        }
        
        private object[] OnEndGetPlcStatus(System.IAsyncResult result) {
            PlcStatus retVal = this.EndGetPlcStatus(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPlcStatusCompleted(object state) {
            if ((this.GetPlcStatusCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPlcStatusCompleted(this, new GetPlcStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPlcStatusAsync() {
            this.GetPlcStatusAsync(null);
        }
        
        public void GetPlcStatusAsync(object userState) {
            if ((this.onBeginGetPlcStatusDelegate == null)) {
                this.onBeginGetPlcStatusDelegate = new System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate(this.OnBeginGetPlcStatus);
            }
            if ((this.onEndGetPlcStatusDelegate == null)) {
                this.onEndGetPlcStatusDelegate = new System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate(this.OnEndGetPlcStatus);
            }
            if ((this.onGetPlcStatusCompletedDelegate == null)) {
                this.onGetPlcStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPlcStatusCompleted);
            }
            base.InvokeAsync(this.onBeginGetPlcStatusDelegate, null, this.onEndGetPlcStatusDelegate, this.onGetPlcStatusCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult UmasSoap.BeginGetVariablesInfos(GetVariablesInfosRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVariablesInfos(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetVariablesInfos(ArrayOfString VariablesList, System.AsyncCallback callback, object asyncState) {
            GetVariablesInfosRequest inValue = new GetVariablesInfosRequest();
            inValue.Body = new GetVariablesInfosRequestBody();
            inValue.Body.VariablesList = VariablesList;
            return ((UmasSoap)(this)).BeginGetVariablesInfos(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVariablesInfosResponse UmasSoap.EndGetVariablesInfos(System.IAsyncResult result) {
            return base.Channel.EndGetVariablesInfos(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.Collections.ObjectModel.ObservableCollection<VariableInfos> EndGetVariablesInfos(System.IAsyncResult result) {
            GetVariablesInfosResponse retVal = ((UmasSoap)(this)).EndGetVariablesInfos(result);
            return retVal.Body.GetVariablesInfosResult;
        }
        
        private System.IAsyncResult OnBeginGetVariablesInfos(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ArrayOfString VariablesList = ((ArrayOfString)(inValues[0]));
            return this.BeginGetVariablesInfos(VariablesList, callback, asyncState);
        }
        
        private object[] OnEndGetVariablesInfos(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<VariableInfos> retVal = this.EndGetVariablesInfos(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetVariablesInfosCompleted(object state) {
            if ((this.GetVariablesInfosCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetVariablesInfosCompleted(this, new GetVariablesInfosCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetVariablesInfosAsync(ArrayOfString VariablesList) {
            this.GetVariablesInfosAsync(VariablesList, null);
        }
        
        public void GetVariablesInfosAsync(ArrayOfString VariablesList, object userState) {
            if ((this.onBeginGetVariablesInfosDelegate == null)) {
                this.onBeginGetVariablesInfosDelegate = new System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate(this.OnBeginGetVariablesInfos);
            }
            if ((this.onEndGetVariablesInfosDelegate == null)) {
                this.onEndGetVariablesInfosDelegate = new System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate(this.OnEndGetVariablesInfos);
            }
            if ((this.onGetVariablesInfosCompletedDelegate == null)) {
                this.onGetVariablesInfosCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetVariablesInfosCompleted);
            }
            base.InvokeAsync(this.onBeginGetVariablesInfosDelegate, new object[] {
                        VariablesList}, this.onEndGetVariablesInfosDelegate, this.onGetVariablesInfosCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult UmasSoap.BeginGetAppliInfo(GetAppliInfoRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAppliInfo(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetAppliInfo(System.AsyncCallback callback, object asyncState) {
            GetAppliInfoRequest inValue = new GetAppliInfoRequest();
            inValue.Body = new GetAppliInfoRequestBody();
            return ((UmasSoap)(this)).BeginGetAppliInfo(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAppliInfoResponse UmasSoap.EndGetAppliInfo(System.IAsyncResult result) {
            return base.Channel.EndGetAppliInfo(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private AppliInfos EndGetAppliInfo(System.IAsyncResult result) {
            GetAppliInfoResponse retVal = ((UmasSoap)(this)).EndGetAppliInfo(result);
            return retVal.Body.GetAppliInfoResult;
        }
        
        private System.IAsyncResult OnBeginGetAppliInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetAppliInfo(callback, asyncState);
        }
        
        private object[] OnEndGetAppliInfo(System.IAsyncResult result) {
            AppliInfos retVal = this.EndGetAppliInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAppliInfoCompleted(object state) {
            if ((this.GetAppliInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAppliInfoCompleted(this, new GetAppliInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAppliInfoAsync() {
            this.GetAppliInfoAsync(null);
        }

        public void GetAppliInfoAsync(object userState) {
            if ((this.onBeginGetAppliInfoDelegate == null)) {
                this.onBeginGetAppliInfoDelegate = new System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate(this.OnBeginGetAppliInfo);
            }
            if ((this.onEndGetAppliInfoDelegate == null)) {
                this.onEndGetAppliInfoDelegate = new System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate(this.OnEndGetAppliInfo);
            }
            if ((this.onGetAppliInfoCompletedDelegate == null)) {
                this.onGetAppliInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAppliInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetAppliInfoDelegate, null, this.onEndGetAppliInfoDelegate, this.onGetAppliInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult UmasSoap.BeginGetPlcInfo(GetPlcInfoRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPlcInfo(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetPlcInfo(System.AsyncCallback callback, object asyncState) {
            GetPlcInfoRequest inValue = new GetPlcInfoRequest();
            inValue.Body = new GetPlcInfoRequestBody();
            return ((UmasSoap)(this)).BeginGetPlcInfo(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPlcInfoResponse UmasSoap.EndGetPlcInfo(System.IAsyncResult result) {
            return base.Channel.EndGetPlcInfo(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private PlcInfo EndGetPlcInfo(System.IAsyncResult result) {
            GetPlcInfoResponse retVal = ((UmasSoap)(this)).EndGetPlcInfo(result);
            return retVal.Body.GetPlcInfoResult;
        }
        
        private System.IAsyncResult OnBeginGetPlcInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetPlcInfo(callback, asyncState);
        }
        
        private object[] OnEndGetPlcInfo(System.IAsyncResult result) {
            PlcInfo retVal = this.EndGetPlcInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPlcInfoCompleted(object state) {
            if ((this.GetPlcInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPlcInfoCompleted(this, new GetPlcInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPlcInfoAsync() {
            this.GetPlcInfoAsync(null);
        }
        
        public void GetPlcInfoAsync(object userState) {
            if ((this.onBeginGetPlcInfoDelegate == null)) {
                this.onBeginGetPlcInfoDelegate = new System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate(this.OnBeginGetPlcInfo);
            }
            if ((this.onEndGetPlcInfoDelegate == null)) {
                this.onEndGetPlcInfoDelegate = new System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate(this.OnEndGetPlcInfo);
            }
            if ((this.onGetPlcInfoCompletedDelegate == null)) {
                this.onGetPlcInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPlcInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetPlcInfoDelegate, null, this.onEndGetPlcInfoDelegate, this.onGetPlcInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult UmasSoap.BeginReadBlock(ReadBlockRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReadBlock(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginReadBlock(string IdBlock, System.AsyncCallback callback, object asyncState) {
            ReadBlockRequest inValue = new ReadBlockRequest();
            inValue.Body = new ReadBlockRequestBody();
            inValue.Body.IdBlock = IdBlock;
            return ((UmasSoap)(this)).BeginReadBlock(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadBlockResponse UmasSoap.EndReadBlock(System.IAsyncResult result) {
            return base.Channel.EndReadBlock(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndReadBlock(System.IAsyncResult result) {
            ReadBlockResponse retVal = ((UmasSoap)(this)).EndReadBlock(result);
            return retVal.Body.ReadBlockResult;
        }
        
        private System.IAsyncResult OnBeginReadBlock(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string IdBlock = ((string)(inValues[0]));
            return this.BeginReadBlock(IdBlock, callback, asyncState);
        }
        
        private object[] OnEndReadBlock(System.IAsyncResult result) {
            byte[] retVal = this.EndReadBlock(result);
            return new object[] {
                    retVal};
        }
        
        private void OnReadBlockCompleted(object state) {
            if ((this.ReadBlockCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ReadBlockCompleted(this, new ReadBlockCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ReadBlockAsync(string IdBlock) {
            this.ReadBlockAsync(IdBlock, null);
        }
        
        public void ReadBlockAsync(string IdBlock, object userState) {
            if ((this.onBeginReadBlockDelegate == null)) {
                this.onBeginReadBlockDelegate = new System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate(this.OnBeginReadBlock);
            }
            if ((this.onEndReadBlockDelegate == null)) {
                this.onEndReadBlockDelegate = new System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate(this.OnEndReadBlock);
            }
            if ((this.onReadBlockCompletedDelegate == null)) {
                this.onReadBlockCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReadBlockCompleted);
            }
            base.InvokeAsync(this.onBeginReadBlockDelegate, new object[] {
                        IdBlock}, this.onEndReadBlockDelegate, this.onReadBlockCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult UmasSoap.BeginGetConfId(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetConfId(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        long UmasSoap.EndGetConfId(System.IAsyncResult result) {
            return base.Channel.EndGetConfId(result);
        }
        
        private System.IAsyncResult OnBeginGetConfId(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((UmasSoap)(this)).BeginGetConfId(callback, asyncState);
        }
        
        private object[] OnEndGetConfId(System.IAsyncResult result) {
            long retVal = ((UmasSoap)(this)).EndGetConfId(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetConfIdCompleted(object state) {
            if ((this.GetConfIdCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetConfIdCompleted(this, new GetConfIdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetConfIdAsync() {
            this.GetConfIdAsync(null);
        }
        
        public void GetConfIdAsync(object userState) {
            if ((this.onBeginGetConfIdDelegate == null)) {
                this.onBeginGetConfIdDelegate = new System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate(this.OnBeginGetConfId);
            }
            if ((this.onEndGetConfIdDelegate == null)) {
                this.onEndGetConfIdDelegate = new System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate(this.OnEndGetConfId);
            }
            if ((this.onGetConfIdCompletedDelegate == null)) {
                this.onGetConfIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetConfIdCompleted);
            }
            base.InvokeAsync(this.onBeginGetConfIdDelegate, null, this.onEndGetConfIdDelegate, this.onGetConfIdCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult UmasSoap.BeginReadModule(ReadModuleRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReadModule(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginReadModule(ushort Bus, ushort Drop, ushort Rack, ushort Slot, ushort SubSlot, System.AsyncCallback callback, object asyncState) {
            ReadModuleRequest inValue = new ReadModuleRequest();
            inValue.Body = new ReadModuleRequestBody();
            inValue.Body.Bus = Bus;
            inValue.Body.Drop = Drop;
            inValue.Body.Rack = Rack;
            inValue.Body.Slot = Slot;
            inValue.Body.SubSlot = SubSlot;
            return ((UmasSoap)(this)).BeginReadModule(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadModuleResponse UmasSoap.EndReadModule(System.IAsyncResult result) {
            return base.Channel.EndReadModule(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private ModuleInfo EndReadModule(System.IAsyncResult result) {
            ReadModuleResponse retVal = ((UmasSoap)(this)).EndReadModule(result);
            return retVal.Body.ReadModuleResult;
        }
        
        private System.IAsyncResult OnBeginReadModule(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ushort Bus = ((ushort)(inValues[0]));
            ushort Drop = ((ushort)(inValues[1]));
            ushort Rack = ((ushort)(inValues[2]));
            ushort Slot = ((ushort)(inValues[3]));
            ushort SubSlot = ((ushort)(inValues[4]));
            return this.BeginReadModule(Bus, Drop, Rack, Slot, SubSlot, callback, asyncState);
        }
        
        private object[] OnEndReadModule(System.IAsyncResult result) {
            ModuleInfo retVal = this.EndReadModule(result);
            return new object[] {
                    retVal};
        }
        
        private void OnReadModuleCompleted(object state) {
            if ((this.ReadModuleCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ReadModuleCompleted(this, new ReadModuleCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ReadModuleAsync(ushort Bus, ushort Drop, ushort Rack, ushort Slot, ushort SubSlot) {
            this.ReadModuleAsync(Bus, Drop, Rack, Slot, SubSlot, null);
        }
        
        public void ReadModuleAsync(ushort Bus, ushort Drop, ushort Rack, ushort Slot, ushort SubSlot, object userState) {
            if ((this.onBeginReadModuleDelegate == null)) {
                this.onBeginReadModuleDelegate = new System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate(this.OnBeginReadModule);
            }
            if ((this.onEndReadModuleDelegate == null)) {
                this.onEndReadModuleDelegate = new System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate(this.OnEndReadModule);
            }
            if ((this.onReadModuleCompletedDelegate == null)) {
                this.onReadModuleCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReadModuleCompleted);
            }
            base.InvokeAsync(this.onBeginReadModuleDelegate, new object[] {
                        Bus,
                        Drop,
                        Rack,
                        Slot,
                        SubSlot}, this.onEndReadModuleDelegate, this.onReadModuleCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult UmasSoap.BeginIOExchange(ushort Bus, ushort Drop, ushort Rack, ushort Slot, long StartingChannel, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIOExchange(Bus, Drop, Rack, Slot, StartingChannel, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool UmasSoap.EndIOExchange(System.IAsyncResult result) {
            return base.Channel.EndIOExchange(result);
        }
        
        private System.IAsyncResult OnBeginIOExchange(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ushort Bus = ((ushort)(inValues[0]));
            ushort Drop = ((ushort)(inValues[1]));
            ushort Rack = ((ushort)(inValues[2]));
            ushort Slot = ((ushort)(inValues[3]));
            long StartingChannel = ((long)(inValues[4]));
            return ((UmasSoap)(this)).BeginIOExchange(Bus, Drop, Rack, Slot, StartingChannel, callback, asyncState);
        }
        
        private object[] OnEndIOExchange(System.IAsyncResult result) {
            bool retVal = ((UmasSoap)(this)).EndIOExchange(result);
            return new object[] {
                    retVal};
        }
        
        private void OnIOExchangeCompleted(object state) {
            if ((this.IOExchangeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.IOExchangeCompleted(this, new IOExchangeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void IOExchangeAsync(ushort Bus, ushort Drop, ushort Rack, ushort Slot, long StartingChannel) {
            this.IOExchangeAsync(Bus, Drop, Rack, Slot, StartingChannel, null);
        }
        
        public void IOExchangeAsync(ushort Bus, ushort Drop, ushort Rack, ushort Slot, long StartingChannel, object userState) {
            if ((this.onBeginIOExchangeDelegate == null)) {
                this.onBeginIOExchangeDelegate = new System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate(this.OnBeginIOExchange);
            }
            if ((this.onEndIOExchangeDelegate == null)) {
                this.onEndIOExchangeDelegate = new System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate(this.OnEndIOExchange);
            }
            if ((this.onIOExchangeCompletedDelegate == null)) {
                this.onIOExchangeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIOExchangeCompleted);
            }
            base.InvokeAsync(this.onBeginIOExchangeDelegate, new object[] {
                        Bus,
                        Drop,
                        Rack,
                        Slot,
                        StartingChannel}, this.onEndIOExchangeDelegate, this.onIOExchangeCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult UmasSoap.BeginRB_IOExChange(RB_IOExChangeRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRB_IOExChange(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginRB_IOExChange(ushort Bus, ushort Drop, ushort Rack, ushort Slot, long StartingChannel, System.AsyncCallback callback, object asyncState) {
            RB_IOExChangeRequest inValue = new RB_IOExChangeRequest();
            inValue.Body = new RB_IOExChangeRequestBody();
            inValue.Body.Bus = Bus;
            inValue.Body.Drop = Drop;
            inValue.Body.Rack = Rack;
            inValue.Body.Slot = Slot;
            inValue.Body.StartingChannel = StartingChannel;
            return ((UmasSoap)(this)).BeginRB_IOExChange(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RB_IOExChangeResponse UmasSoap.EndRB_IOExChange(System.IAsyncResult result) {
            return base.Channel.EndRB_IOExChange(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private string EndRB_IOExChange(System.IAsyncResult result) {
            RB_IOExChangeResponse retVal = ((UmasSoap)(this)).EndRB_IOExChange(result);
            return retVal.Body.RB_IOExChangeResult;
        }
        
        private System.IAsyncResult OnBeginRB_IOExChange(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ushort Bus = ((ushort)(inValues[0]));
            ushort Drop = ((ushort)(inValues[1]));
            ushort Rack = ((ushort)(inValues[2]));
            ushort Slot = ((ushort)(inValues[3]));
            long StartingChannel = ((long)(inValues[4]));
            return this.BeginRB_IOExChange(Bus, Drop, Rack, Slot, StartingChannel, callback, asyncState);
        }
        
        private object[] OnEndRB_IOExChange(System.IAsyncResult result) {
            string retVal = this.EndRB_IOExChange(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRB_IOExChangeCompleted(object state) {
            if ((this.RB_IOExChangeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RB_IOExChangeCompleted(this, new RB_IOExChangeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RB_IOExChangeAsync(ushort Bus, ushort Drop, ushort Rack, ushort Slot, long StartingChannel) {
            this.RB_IOExChangeAsync(Bus, Drop, Rack, Slot, StartingChannel, null);
        }
        
        public void RB_IOExChangeAsync(ushort Bus, ushort Drop, ushort Rack, ushort Slot, long StartingChannel, object userState) {
            if ((this.onBeginRB_IOExChangeDelegate == null)) {
                this.onBeginRB_IOExChangeDelegate = new System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate(this.OnBeginRB_IOExChange);
            }
            if ((this.onEndRB_IOExChangeDelegate == null)) {
                this.onEndRB_IOExChangeDelegate = new System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate(this.OnEndRB_IOExChange);
            }
            if ((this.onRB_IOExChangeCompletedDelegate == null)) {
                this.onRB_IOExChangeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRB_IOExChangeCompleted);
            }
            base.InvokeAsync(this.onBeginRB_IOExChangeDelegate, new object[] {
                        Bus,
                        Drop,
                        Rack,
                        Slot,
                        StartingChannel}, this.onEndRB_IOExChangeDelegate, this.onRB_IOExChangeCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<UmasSoap>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<UmasSoap>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override UmasSoap CreateChannel() {
            return new UmasSoapClientChannel(this);
        }
        
        private class UmasSoapClientChannel : ChannelBase<UmasSoap>, UmasSoap {
            
            public UmasSoapClientChannel(System.ServiceModel.ClientBase<UmasSoap> client) : 
                    base(client) {
            }

            public System.IAsyncResult BeginReadBol(ReadBolRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("ReadBol", _args, callback, asyncState);
                return _result;
            }
            
            public ReadBolResponse EndReadBol(System.IAsyncResult result) {
                object[] _args = new object[0];
                ReadBolResponse _result = ((ReadBolResponse)(base.EndInvoke("ReadBol", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginWriteBol(WriteBolRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("WriteBol", _args, callback, asyncState);
                return _result;
            }
            
            public WriteBolResponse EndWriteBol(System.IAsyncResult result) {
                object[] _args = new object[0];
                WriteBolResponse _result = ((WriteBolResponse)(base.EndInvoke("WriteBol", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginWriteCmd(ushort Rack, ushort Module, ushort Channel, ushort CmdValue, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = Rack;
                _args[1] = Module;
                _args[2] = Channel;
                _args[3] = CmdValue;
                System.IAsyncResult _result = base.BeginInvoke("WriteCmd", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndWriteCmd(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("WriteCmd", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginReadConsecutiveBol(ReadConsecutiveBolRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("ReadConsecutiveBol", _args, callback, asyncState);
                return _result;
            }
            
            public ReadConsecutiveBolResponse EndReadConsecutiveBol(System.IAsyncResult result) {
                object[] _args = new object[0];
                ReadConsecutiveBolResponse _result = ((ReadConsecutiveBolResponse)(base.EndInvoke("ReadConsecutiveBol", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginReadMultipleBol(ReadMultipleBolRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("ReadMultipleBol", _args, callback, asyncState);
                return _result;
            }
            
            public ReadMultipleBolResponse EndReadMultipleBol(System.IAsyncResult result) {
                object[] _args = new object[0];
                ReadMultipleBolResponse _result = ((ReadMultipleBolResponse)(base.EndInvoke("ReadMultipleBol", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetPlcStatus(GetPlcStatusRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetPlcStatus", _args, callback, asyncState);
                return _result;
            }
            
            public GetPlcStatusResponse EndGetPlcStatus(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetPlcStatusResponse _result = ((GetPlcStatusResponse)(base.EndInvoke("GetPlcStatus", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetVariablesInfos(GetVariablesInfosRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetVariablesInfos", _args, callback, asyncState);
                return _result;
            }
            
            public GetVariablesInfosResponse EndGetVariablesInfos(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetVariablesInfosResponse _result = ((GetVariablesInfosResponse)(base.EndInvoke("GetVariablesInfos", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetAppliInfo(GetAppliInfoRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetAppliInfo", _args, callback, asyncState);
                return _result;
            }
            
            public GetAppliInfoResponse EndGetAppliInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetAppliInfoResponse _result = ((GetAppliInfoResponse)(base.EndInvoke("GetAppliInfo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetPlcInfo(GetPlcInfoRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetPlcInfo", _args, callback, asyncState);
                return _result;
            }
            
            public GetPlcInfoResponse EndGetPlcInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetPlcInfoResponse _result = ((GetPlcInfoResponse)(base.EndInvoke("GetPlcInfo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginReadBlock(ReadBlockRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("ReadBlock", _args, callback, asyncState);
                return _result;
            }
            
            public ReadBlockResponse EndReadBlock(System.IAsyncResult result) {
                object[] _args = new object[0];
                ReadBlockResponse _result = ((ReadBlockResponse)(base.EndInvoke("ReadBlock", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetConfId(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetConfId", _args, callback, asyncState);
                return _result;
            }
            
            public long EndGetConfId(System.IAsyncResult result) {
                object[] _args = new object[0];
                long _result = ((long)(base.EndInvoke("GetConfId", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginReadModule(ReadModuleRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("ReadModule", _args, callback, asyncState);
                return _result;
            }
            
            public ReadModuleResponse EndReadModule(System.IAsyncResult result) {
                object[] _args = new object[0];
                ReadModuleResponse _result = ((ReadModuleResponse)(base.EndInvoke("ReadModule", _args, result)));
                return _result;
            }

            public System.IAsyncResult BeginIOExchange(ushort Bus, ushort Drop, ushort Rack, ushort Slot, long StartingChannel, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = Bus;
                _args[1] = Drop;
                _args[2] = Rack;
                _args[3] = Slot;
                _args[4] = StartingChannel;
                System.IAsyncResult _result = base.BeginInvoke("IOExchange", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndIOExchange(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("IOExchange", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginRB_IOExChange(RB_IOExChangeRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("RB_IOExChange", _args, callback, asyncState);
                return _result;
            }
            
            public RB_IOExChangeResponse EndRB_IOExChange(System.IAsyncResult result) {
                object[] _args = new object[0];
                RB_IOExChangeResponse _result = ((RB_IOExChangeResponse)(base.EndInvoke("RB_IOExChange", _args, result)));
                return _result;
            }
        }
    }
}
