namespace PELNETEC.EvdaZa.Communication.EthernetWebService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class EthSoapClient : System.ServiceModel.ClientBase<EthSoap>, EthSoap {
        
        private System.ServiceModel.ClientBase<EthSoap>.BeginOperationDelegate onBeginReadEthernetIPDelegate;
        
        private System.ServiceModel.ClientBase<EthSoap>.EndOperationDelegate onEndReadEthernetIPDelegate;
        
        private System.Threading.SendOrPostCallback onReadEthernetIPCompletedDelegate;
        
        private System.ServiceModel.ClientBase<EthSoap>.BeginOperationDelegate onBeginReadEthernetStatisticsDelegate;
        
        private System.ServiceModel.ClientBase<EthSoap>.EndOperationDelegate onEndReadEthernetStatisticsDelegate;
        
        private System.Threading.SendOrPostCallback onReadEthernetStatisticsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<EthSoap>.BeginOperationDelegate onBeginClearEthernetStatisticsDelegate;
        
        private System.ServiceModel.ClientBase<EthSoap>.EndOperationDelegate onEndClearEthernetStatisticsDelegate;
        
        private System.Threading.SendOrPostCallback onClearEthernetStatisticsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<EthSoap>.BeginOperationDelegate onBeginReadPortStatisticsDelegate;
        
        private System.ServiceModel.ClientBase<EthSoap>.EndOperationDelegate onEndReadPortStatisticsDelegate;
        
        private System.Threading.SendOrPostCallback onReadPortStatisticsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<EthSoap>.BeginOperationDelegate onBeginClearPortStatisticsDelegate;
        
        private System.ServiceModel.ClientBase<EthSoap>.EndOperationDelegate onEndClearPortStatisticsDelegate;
        
        private System.Threading.SendOrPostCallback onClearPortStatisticsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<EthSoap>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<EthSoap>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<EthSoap>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<EthSoap>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;

        private System.EventHandler<ReadEthernetIPCompletedEventArgs> readEthernetIPCompletedHandler;
        
        private System.EventHandler<ReadEthernetStatisticsCompletedEventArgs> readEthernetStatisticsCompletedHandler;
        
        private System.EventHandler<ClearEthernetStatisticsCompletedEventArgs> clearEthernetStatisticsCompletedHandler;
        
        private System.EventHandler<ReadPortStatisticsCompletedEventArgs> readPortStatisticsCompletedHandler;
        
        private System.EventHandler<ClearPortStatisticsCompletedEventArgs> clearPortStatisticsCompletedHandler;

        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>  openCompletedHandler;
        
        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>  closeCompletedHandler;
        
        public EthSoapClient() {
        }
        
        public EthSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an" +
                            " HttpCookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<ReadEthernetIPCompletedEventArgs> ReadEthernetIPCompleted {
            add {
                System.EventHandler<ReadEthernetIPCompletedEventArgs> inValue = this.readEthernetIPCompletedHandler;
                System.EventHandler<ReadEthernetIPCompletedEventArgs> prevHandler;
                do {
                    prevHandler = inValue;
                    System.EventHandler<ReadEthernetIPCompletedEventArgs> newHandler = ((System.EventHandler<ReadEthernetIPCompletedEventArgs>)(System.Delegate.Combine(prevHandler, value)));
                    inValue = System.Threading.Interlocked.CompareExchange<System.EventHandler<ReadEthernetIPCompletedEventArgs>>(ref this.readEthernetIPCompletedHandler, newHandler, prevHandler);
                }
                while ((inValue != prevHandler));
            }
            remove {
                System.EventHandler<ReadEthernetIPCompletedEventArgs> inValue = this.readEthernetIPCompletedHandler;
                System.EventHandler<ReadEthernetIPCompletedEventArgs> prevHandler;
                do {
                    prevHandler = inValue;
                    System.EventHandler<ReadEthernetIPCompletedEventArgs> removeHandler = ((System.EventHandler<ReadEthernetIPCompletedEventArgs>)(System.Delegate.Remove(prevHandler, value)));
                    inValue = System.Threading.Interlocked.CompareExchange<System.EventHandler<ReadEthernetIPCompletedEventArgs>>(ref this.readEthernetIPCompletedHandler, removeHandler, prevHandler);
                }
                while ((inValue != prevHandler));
            }
        }
        
        public event System.EventHandler<ReadEthernetStatisticsCompletedEventArgs> ReadEthernetStatisticsCompleted {
            add {
                System.EventHandler<ReadEthernetStatisticsCompletedEventArgs> inValue = this.readEthernetStatisticsCompletedHandler;
                System.EventHandler<ReadEthernetStatisticsCompletedEventArgs> prevHandler;
                do {
                    prevHandler = inValue;
                    System.EventHandler<ReadEthernetStatisticsCompletedEventArgs> newHandler = ((System.EventHandler<ReadEthernetStatisticsCompletedEventArgs>)(System.Delegate.Combine(prevHandler, value)));
                    inValue = System.Threading.Interlocked.CompareExchange<System.EventHandler<ReadEthernetStatisticsCompletedEventArgs>>(ref this.readEthernetStatisticsCompletedHandler, newHandler, prevHandler);
                }
                while ((inValue != prevHandler));
            }
            remove {
                System.EventHandler<ReadEthernetStatisticsCompletedEventArgs> inValue = this.readEthernetStatisticsCompletedHandler;
                System.EventHandler<ReadEthernetStatisticsCompletedEventArgs> prevHandler;
                do {
                    prevHandler = inValue;
                    System.EventHandler<ReadEthernetStatisticsCompletedEventArgs> removeHandler = ((System.EventHandler<ReadEthernetStatisticsCompletedEventArgs>)(System.Delegate.Remove(prevHandler, value)));
                    inValue = System.Threading.Interlocked.CompareExchange<System.EventHandler<ReadEthernetStatisticsCompletedEventArgs>>(ref this.readEthernetStatisticsCompletedHandler, removeHandler, prevHandler);
                }
                while ((inValue != prevHandler));
            }
        }
        
        public event System.EventHandler<ClearEthernetStatisticsCompletedEventArgs> ClearEthernetStatisticsCompleted {
            add {
                System.EventHandler<ClearEthernetStatisticsCompletedEventArgs> inValue = this.clearEthernetStatisticsCompletedHandler;
                System.EventHandler<ClearEthernetStatisticsCompletedEventArgs> prevHandler;
                do {
                    prevHandler = inValue;
                    System.EventHandler<ClearEthernetStatisticsCompletedEventArgs> newHandler = ((System.EventHandler<ClearEthernetStatisticsCompletedEventArgs>)(System.Delegate.Combine(prevHandler, value)));
                    inValue = System.Threading.Interlocked.CompareExchange<System.EventHandler<ClearEthernetStatisticsCompletedEventArgs>>(ref this.clearEthernetStatisticsCompletedHandler, newHandler, prevHandler);
                }
                while ((inValue != prevHandler));
            }
            remove {
                System.EventHandler<ClearEthernetStatisticsCompletedEventArgs> inValue = this.clearEthernetStatisticsCompletedHandler;
                System.EventHandler<ClearEthernetStatisticsCompletedEventArgs> prevHandler;
                do {
                    prevHandler = inValue;
                    System.EventHandler<ClearEthernetStatisticsCompletedEventArgs> removeHandler = ((System.EventHandler<ClearEthernetStatisticsCompletedEventArgs>)(System.Delegate.Remove(prevHandler, value)));
                    inValue = System.Threading.Interlocked.CompareExchange<System.EventHandler<ClearEthernetStatisticsCompletedEventArgs>>(ref this.clearEthernetStatisticsCompletedHandler, removeHandler, prevHandler);
                }
                while ((inValue != prevHandler));
            }
        }
        
        public event System.EventHandler<ReadPortStatisticsCompletedEventArgs> ReadPortStatisticsCompleted {
            add {
                System.EventHandler<ReadPortStatisticsCompletedEventArgs> inValue = this.readPortStatisticsCompletedHandler;
                System.EventHandler<ReadPortStatisticsCompletedEventArgs> prevHandler;
                do {
                    prevHandler = inValue;
                    System.EventHandler<ReadPortStatisticsCompletedEventArgs> newHandler = ((System.EventHandler<ReadPortStatisticsCompletedEventArgs>)(System.Delegate.Combine(prevHandler, value)));
                    inValue = System.Threading.Interlocked.CompareExchange<System.EventHandler<ReadPortStatisticsCompletedEventArgs>>(ref this.readPortStatisticsCompletedHandler, newHandler, prevHandler);
                }
                while ((inValue != prevHandler));
            }
            remove {
                System.EventHandler<ReadPortStatisticsCompletedEventArgs> inValue = this.readPortStatisticsCompletedHandler;
                System.EventHandler<ReadPortStatisticsCompletedEventArgs> prevHandler;
                do {
                    prevHandler = inValue;
                    System.EventHandler<ReadPortStatisticsCompletedEventArgs> removeHandler = ((System.EventHandler<ReadPortStatisticsCompletedEventArgs>)(System.Delegate.Remove(prevHandler, value)));
                    inValue = System.Threading.Interlocked.CompareExchange<System.EventHandler<ReadPortStatisticsCompletedEventArgs>>(ref this.readPortStatisticsCompletedHandler, removeHandler, prevHandler);
                }
                while ((inValue != prevHandler));
            }
        }
        
        public event System.EventHandler<ClearPortStatisticsCompletedEventArgs> ClearPortStatisticsCompleted {
            add {
                System.EventHandler<ClearPortStatisticsCompletedEventArgs> inValue = this.clearPortStatisticsCompletedHandler;
                System.EventHandler<ClearPortStatisticsCompletedEventArgs> prevHandler;
                do {
                    prevHandler = inValue;
                    System.EventHandler<ClearPortStatisticsCompletedEventArgs> newHandler = ((System.EventHandler<ClearPortStatisticsCompletedEventArgs>)(System.Delegate.Combine(prevHandler, value)));
                    inValue = System.Threading.Interlocked.CompareExchange<System.EventHandler<ClearPortStatisticsCompletedEventArgs>>(ref this.clearPortStatisticsCompletedHandler, newHandler, prevHandler);
                }
                while ((inValue != prevHandler));
            }
            remove {
                System.EventHandler<ClearPortStatisticsCompletedEventArgs> inValue = this.clearPortStatisticsCompletedHandler;
                System.EventHandler<ClearPortStatisticsCompletedEventArgs> prevHandler;
                do {
                    prevHandler = inValue;
                    System.EventHandler<ClearPortStatisticsCompletedEventArgs> removeHandler = ((System.EventHandler<ClearPortStatisticsCompletedEventArgs>)(System.Delegate.Remove(prevHandler, value)));
                    inValue = System.Threading.Interlocked.CompareExchange<System.EventHandler<ClearPortStatisticsCompletedEventArgs>>(ref this.clearPortStatisticsCompletedHandler, removeHandler, prevHandler);
                }
                while ((inValue != prevHandler));
            }
        }
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted {
            add {
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> inValue = this.openCompletedHandler;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> prevHandler;
                do {
                    prevHandler = inValue;
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> newHandler = ((System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)(System.Delegate.Combine(prevHandler, value)));
                    inValue = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>>(ref this.openCompletedHandler, newHandler, prevHandler);
                }
                while ((inValue != prevHandler));
            }
            remove {
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> inValue = this.openCompletedHandler;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> prevHandler;
                do {
                    prevHandler = inValue;
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> removeHandler = ((System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)(System.Delegate.Remove(prevHandler, value)));
                    inValue = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>>(ref this.openCompletedHandler, removeHandler, prevHandler);
                }
                while ((inValue != prevHandler));
            }
        }
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted {
            add {
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> inValue = this.closeCompletedHandler;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> prevHandler;
                do {
                    prevHandler = inValue;
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> newHandler = ((System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)(System.Delegate.Combine(prevHandler, value)));
                    inValue = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>>(ref this.closeCompletedHandler, newHandler, prevHandler);
                }
                while ((inValue != prevHandler));
            }
            remove {
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> inValue = this.closeCompletedHandler;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> prevHandler;
                do {
                    prevHandler = inValue;
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> removeHandler = ((System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)(System.Delegate.Remove(prevHandler, value)));
                    inValue = System.Threading.Interlocked.CompareExchange<System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>>(ref this.closeCompletedHandler, removeHandler, prevHandler);
                }
                while ((inValue != prevHandler));
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult EthSoap.BeginReadEthernetIP(ReadEthernetIPRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReadEthernetIP(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginReadEthernetIP(ushort Rack, ushort Module, ushort Channel, System.AsyncCallback callback, object asyncState) {
            ReadEthernetIPRequest inValue = new ReadEthernetIPRequest();
            inValue.Body = new ReadEthernetIPRequestBody();
            inValue.Body.Rack = Rack;
            inValue.Body.Module = Module;
            inValue.Body.Channel = Channel;
            return ((EthSoap)(this)).BeginReadEthernetIP(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadEthernetIPResponse EthSoap.EndReadEthernetIP(System.IAsyncResult result) {
            return base.Channel.EndReadEthernetIP(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private EthernetIP EndReadEthernetIP(System.IAsyncResult result) {
            ReadEthernetIPResponse retVal = ((EthSoap)(this)).EndReadEthernetIP(result);
            return retVal.Body.ReadEthernetIPResult;
        }
        
        private System.IAsyncResult OnBeginReadEthernetIP(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ushort Rack = ((ushort)(inValues[0]));
            ushort Module = ((ushort)(inValues[1]));
            ushort Channel = ((ushort)(inValues[2]));
            return this.BeginReadEthernetIP(Rack, Module, Channel, callback, asyncState);
        }
        
        private object[] OnEndReadEthernetIP(System.IAsyncResult result) {
            EthernetIP retVal = this.EndReadEthernetIP(result);
            return new object[] {
                    retVal};
        }
        
        private void OnReadEthernetIPCompleted(object state) {
            if ((this.readEthernetIPCompletedHandler != null)) {
                System.ServiceModel.ClientBase<EthSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<EthSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.readEthernetIPCompletedHandler(this, new ReadEthernetIPCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ReadEthernetIPAsync(ushort Rack, ushort Module, ushort Channel) {
            this.ReadEthernetIPAsync(Rack, Module, Channel, null);
        }
        
        public void ReadEthernetIPAsync(ushort Rack, ushort Module, ushort Channel, object userState) {
            if ((this.onBeginReadEthernetIPDelegate == null)) {
                this.onBeginReadEthernetIPDelegate = new System.ServiceModel.ClientBase<EthSoap>.BeginOperationDelegate(this.OnBeginReadEthernetIP);
            }
            if ((this.onEndReadEthernetIPDelegate == null)) {
                this.onEndReadEthernetIPDelegate = new System.ServiceModel.ClientBase<EthSoap>.EndOperationDelegate(this.OnEndReadEthernetIP);
            }
            if ((this.onReadEthernetIPCompletedDelegate == null)) {
                this.onReadEthernetIPCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReadEthernetIPCompleted);
            }
            base.InvokeAsync(this.onBeginReadEthernetIPDelegate, new object[] {
                        Rack,
                        Module,
                        Channel}, this.onEndReadEthernetIPDelegate, this.onReadEthernetIPCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult EthSoap.BeginReadEthernetStatistics(ReadEthernetStatisticsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReadEthernetStatistics(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginReadEthernetStatistics(System.AsyncCallback callback, object asyncState) {
            ReadEthernetStatisticsRequest inValue = new ReadEthernetStatisticsRequest();
            inValue.Body = new ReadEthernetStatisticsRequestBody();
            return ((EthSoap)(this)).BeginReadEthernetStatistics(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadEthernetStatisticsResponse EthSoap.EndReadEthernetStatistics(System.IAsyncResult result) {
            return base.Channel.EndReadEthernetStatistics(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private EthernetStatistics EndReadEthernetStatistics(System.IAsyncResult result) {
            ReadEthernetStatisticsResponse retVal = ((EthSoap)(this)).EndReadEthernetStatistics(result);
            return retVal.Body.ReadEthernetStatisticsResult;
        }
        
        private System.IAsyncResult OnBeginReadEthernetStatistics(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginReadEthernetStatistics(callback, asyncState);
        }
        
        private object[] OnEndReadEthernetStatistics(System.IAsyncResult result) {
            EthernetStatistics retVal = this.EndReadEthernetStatistics(result);
            return new object[] {
                    retVal};
        }
        
        private void OnReadEthernetStatisticsCompleted(object state) {
            if ((this.readEthernetStatisticsCompletedHandler != null)) {
                System.ServiceModel.ClientBase<EthSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<EthSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.readEthernetStatisticsCompletedHandler(this, new ReadEthernetStatisticsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ReadEthernetStatisticsAsync() {
            this.ReadEthernetStatisticsAsync(null);
        }
        
        public void ReadEthernetStatisticsAsync(object userState) {
            if ((this.onBeginReadEthernetStatisticsDelegate == null)) {
                this.onBeginReadEthernetStatisticsDelegate = new System.ServiceModel.ClientBase<EthSoap>.BeginOperationDelegate(this.OnBeginReadEthernetStatistics);
            }
            if ((this.onEndReadEthernetStatisticsDelegate == null)) {
                this.onEndReadEthernetStatisticsDelegate = new System.ServiceModel.ClientBase<EthSoap>.EndOperationDelegate(this.OnEndReadEthernetStatistics);
            }
            if ((this.onReadEthernetStatisticsCompletedDelegate == null)) {
                this.onReadEthernetStatisticsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReadEthernetStatisticsCompleted);
            }
            base.InvokeAsync(this.onBeginReadEthernetStatisticsDelegate, null, this.onEndReadEthernetStatisticsDelegate, this.onReadEthernetStatisticsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult EthSoap.BeginClearEthernetStatistics(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginClearEthernetStatistics(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool EthSoap.EndClearEthernetStatistics(System.IAsyncResult result) {
            return base.Channel.EndClearEthernetStatistics(result);
        }
        
        private System.IAsyncResult OnBeginClearEthernetStatistics(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((EthSoap)(this)).BeginClearEthernetStatistics(callback, asyncState);
        }
        
        private object[] OnEndClearEthernetStatistics(System.IAsyncResult result) {
            bool retVal = ((EthSoap)(this)).EndClearEthernetStatistics(result);
            return new object[] {
                    retVal};
        }
        
        private void OnClearEthernetStatisticsCompleted(object state) {
            if ((this.clearEthernetStatisticsCompletedHandler != null)) {
                System.ServiceModel.ClientBase<EthSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<EthSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.clearEthernetStatisticsCompletedHandler(this, new ClearEthernetStatisticsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ClearEthernetStatisticsAsync() {
            this.ClearEthernetStatisticsAsync(null);
        }
        
        public void ClearEthernetStatisticsAsync(object userState) {
            if ((this.onBeginClearEthernetStatisticsDelegate == null)) {
                this.onBeginClearEthernetStatisticsDelegate = new System.ServiceModel.ClientBase<EthSoap>.BeginOperationDelegate(this.OnBeginClearEthernetStatistics);
            }
            if ((this.onEndClearEthernetStatisticsDelegate == null)) {
                this.onEndClearEthernetStatisticsDelegate = new System.ServiceModel.ClientBase<EthSoap>.EndOperationDelegate(this.OnEndClearEthernetStatistics);
            }
            if ((this.onClearEthernetStatisticsCompletedDelegate == null)) {
                this.onClearEthernetStatisticsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnClearEthernetStatisticsCompleted);
            }
            base.InvokeAsync(this.onBeginClearEthernetStatisticsDelegate, null, this.onEndClearEthernetStatisticsDelegate, this.onClearEthernetStatisticsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult EthSoap.BeginReadPortStatistics(ReadPortStatisticsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReadPortStatistics(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginReadPortStatistics(int Port, System.AsyncCallback callback, object asyncState) {
            ReadPortStatisticsRequest inValue = new ReadPortStatisticsRequest();
            inValue.Body = new ReadPortStatisticsRequestBody();
            inValue.Body.Port = Port;
            return ((EthSoap)(this)).BeginReadPortStatistics(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadPortStatisticsResponse EthSoap.EndReadPortStatistics(System.IAsyncResult result) {
            return base.Channel.EndReadPortStatistics(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private PortStatistics EndReadPortStatistics(System.IAsyncResult result) {
            ReadPortStatisticsResponse retVal = ((EthSoap)(this)).EndReadPortStatistics(result);
            return retVal.Body.ReadPortStatisticsResult;
        }
        
        private System.IAsyncResult OnBeginReadPortStatistics(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int Port = ((int)(inValues[0]));
            return this.BeginReadPortStatistics(Port, callback, asyncState);
        }
        
        private object[] OnEndReadPortStatistics(System.IAsyncResult result) {
            PortStatistics retVal = this.EndReadPortStatistics(result);
            return new object[] {
                    retVal};
        }
        
        private void OnReadPortStatisticsCompleted(object state) {
            if ((this.readPortStatisticsCompletedHandler != null)) {
                System.ServiceModel.ClientBase<EthSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<EthSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.readPortStatisticsCompletedHandler(this, new ReadPortStatisticsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ReadPortStatisticsAsync(int Port) {
            this.ReadPortStatisticsAsync(Port, null);
        }
        
        public void ReadPortStatisticsAsync(int Port, object userState) {
            if ((this.onBeginReadPortStatisticsDelegate == null)) {
                this.onBeginReadPortStatisticsDelegate = new System.ServiceModel.ClientBase<EthSoap>.BeginOperationDelegate(this.OnBeginReadPortStatistics);
            }
            if ((this.onEndReadPortStatisticsDelegate == null)) {
                this.onEndReadPortStatisticsDelegate = new System.ServiceModel.ClientBase<EthSoap>.EndOperationDelegate(this.OnEndReadPortStatistics);
            }
            if ((this.onReadPortStatisticsCompletedDelegate == null)) {
                this.onReadPortStatisticsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReadPortStatisticsCompleted);
            }
            base.InvokeAsync(this.onBeginReadPortStatisticsDelegate, new object[] {
                        Port}, this.onEndReadPortStatisticsDelegate, this.onReadPortStatisticsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult EthSoap.BeginClearPortStatistics(int Port, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginClearPortStatistics(Port, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool EthSoap.EndClearPortStatistics(System.IAsyncResult result) {
            return base.Channel.EndClearPortStatistics(result);
        }
        
        private System.IAsyncResult OnBeginClearPortStatistics(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int Port = ((int)(inValues[0]));
            return ((EthSoap)(this)).BeginClearPortStatistics(Port, callback, asyncState);
        }
        
        private object[] OnEndClearPortStatistics(System.IAsyncResult result) {
            bool retVal = ((EthSoap)(this)).EndClearPortStatistics(result);
            return new object[] {
                    retVal};
        }
        
        private void OnClearPortStatisticsCompleted(object state) {
            if ((this.clearPortStatisticsCompletedHandler != null)) {
                System.ServiceModel.ClientBase<EthSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<EthSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.clearPortStatisticsCompletedHandler(this, new ClearPortStatisticsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ClearPortStatisticsAsync(int Port) {
            this.ClearPortStatisticsAsync(Port, null);
        }
        
        public void ClearPortStatisticsAsync(int Port, object userState) {
            if ((this.onBeginClearPortStatisticsDelegate == null)) {
                this.onBeginClearPortStatisticsDelegate = new System.ServiceModel.ClientBase<EthSoap>.BeginOperationDelegate(this.OnBeginClearPortStatistics);
            }
            if ((this.onEndClearPortStatisticsDelegate == null)) {
                this.onEndClearPortStatisticsDelegate = new System.ServiceModel.ClientBase<EthSoap>.EndOperationDelegate(this.OnEndClearPortStatistics);
            }
            if ((this.onClearPortStatisticsCompletedDelegate == null)) {
                this.onClearPortStatisticsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnClearPortStatisticsCompleted);
            }
            base.InvokeAsync(this.onBeginClearPortStatisticsDelegate, new object[] {
                        Port}, this.onEndClearPortStatisticsDelegate, this.onClearPortStatisticsCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.openCompletedHandler != null)) {
                System.ServiceModel.ClientBase<EthSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<EthSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.openCompletedHandler(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<EthSoap>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<EthSoap>.EndOperationDelegate(this.OnEndOpen);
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
            if ((this.closeCompletedHandler != null)) {
                System.ServiceModel.ClientBase<EthSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<EthSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.closeCompletedHandler(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<EthSoap>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<EthSoap>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override EthSoap CreateChannel() {
            return new EthSoapClientChannel(this);
        }
        
        private class EthSoapClientChannel : System.ServiceModel.ClientBase<EthSoap>.ChannelBase<EthSoap>, EthSoap {
            public EthSoapClientChannel(System.ServiceModel.ClientBase<EthSoap> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginReadEthernetIP(ReadEthernetIPRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("ReadEthernetIP", _args, callback, asyncState);
                return _result;
            }
            
            public ReadEthernetIPResponse EndReadEthernetIP(System.IAsyncResult result) {
                object[] _args = new object[0];
                ReadEthernetIPResponse _result = ((ReadEthernetIPResponse)(base.EndInvoke("ReadEthernetIP", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginReadEthernetStatistics(ReadEthernetStatisticsRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("ReadEthernetStatistics", _args, callback, asyncState);
                return _result;
            }
            
            public ReadEthernetStatisticsResponse EndReadEthernetStatistics(System.IAsyncResult result) {
                object[] _args = new object[0];
                ReadEthernetStatisticsResponse _result = ((ReadEthernetStatisticsResponse)(base.EndInvoke("ReadEthernetStatistics", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginClearEthernetStatistics(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("ClearEthernetStatistics", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndClearEthernetStatistics(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("ClearEthernetStatistics", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginReadPortStatistics(ReadPortStatisticsRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("ReadPortStatistics", _args, callback, asyncState);
                return _result;
            }
            
            public ReadPortStatisticsResponse EndReadPortStatistics(System.IAsyncResult result) {
                object[] _args = new object[0];
                ReadPortStatisticsResponse _result = ((ReadPortStatisticsResponse)(base.EndInvoke("ReadPortStatistics", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginClearPortStatistics(int Port, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = Port;
                System.IAsyncResult _result = base.BeginInvoke("ClearPortStatistics", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndClearPortStatistics(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("ClearPortStatistics", _args, result)));
                return _result;
            }
        }
    }
}
