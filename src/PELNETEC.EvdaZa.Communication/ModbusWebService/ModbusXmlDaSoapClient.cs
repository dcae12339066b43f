namespace PELNETEC.EvdaZa.Communication.ModbusWebService {
    using System;
    using System.ServiceModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0"), System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ModbusXmlDaSoapClient : System.ServiceModel.ClientBase<ModbusXmlDaSoap>, ModbusXmlDaSoap {
        private System.ServiceModel.ClientBase<ModbusXmlDaSoap>.BeginOperationDelegate onBeginReadEthernetStatisticsDelegate;
        
        private System.ServiceModel.ClientBase<ModbusXmlDaSoap>.EndOperationDelegate onEndReadEthernetStatisticsDelegate;
        
        private System.Threading.SendOrPostCallback onReadEthernetStatisticsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ModbusXmlDaSoap>.BeginOperationDelegate onBeginReadDeviceIdentificationDelegate;
        
        private System.ServiceModel.ClientBase<ModbusXmlDaSoap>.EndOperationDelegate onEndReadDeviceIdentificationDelegate;
        
        private System.Threading.SendOrPostCallback onReadDeviceIdentificationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ModbusXmlDaSoap>.BeginOperationDelegate onBeginReadMultipleRegistersDelegate;
        
        private System.ServiceModel.ClientBase<ModbusXmlDaSoap>.EndOperationDelegate onEndReadMultipleRegistersDelegate;
        
        private System.Threading.SendOrPostCallback onReadMultipleRegistersCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ModbusXmlDaSoap>.BeginOperationDelegate onBeginWriteMultipleRegistersDelegate;
        
        private System.ServiceModel.ClientBase<ModbusXmlDaSoap>.EndOperationDelegate onEndWriteMultipleRegistersDelegate;
        
        private System.Threading.SendOrPostCallback onWriteMultipleRegistersCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ModbusXmlDaSoap>.BeginOperationDelegate onBeginReadCoilsDelegate;
        
        private System.ServiceModel.ClientBase<ModbusXmlDaSoap>.EndOperationDelegate onEndReadCoilsDelegate;
        
        private System.Threading.SendOrPostCallback onReadCoilsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ModbusXmlDaSoap>.BeginOperationDelegate onBeginWriteMultipleCoilsDelegate;
        
        private System.ServiceModel.ClientBase<ModbusXmlDaSoap>.EndOperationDelegate onEndWriteMultipleCoilsDelegate;
        
        private System.Threading.SendOrPostCallback onWriteMultipleCoilsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ModbusXmlDaSoap>.BeginOperationDelegate onBeginReadInt32Delegate;
        
        private System.ServiceModel.ClientBase<ModbusXmlDaSoap>.EndOperationDelegate onEndReadInt32Delegate;
        
        private System.Threading.SendOrPostCallback onReadInt32CompletedDelegate;
        
        private System.ServiceModel.ClientBase<ModbusXmlDaSoap>.BeginOperationDelegate onBeginWriteInt32Delegate;
        
        private System.ServiceModel.ClientBase<ModbusXmlDaSoap>.EndOperationDelegate onEndWriteInt32Delegate;
        
        private System.Threading.SendOrPostCallback onWriteInt32CompletedDelegate;
        
        private System.ServiceModel.ClientBase<ModbusXmlDaSoap>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<ModbusXmlDaSoap>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ModbusXmlDaSoap>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<ModbusXmlDaSoap>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public ModbusXmlDaSoapClient() {
        }
        
        public ModbusXmlDaSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ModbusXmlDaSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ModbusXmlDaSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ModbusXmlDaSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
        
        public event System.EventHandler<ReadEthernetStatisticsCompletedEventArgs> ReadEthernetStatisticsCompleted;
        
        public event System.EventHandler<ReadDeviceIdentificationCompletedEventArgs> ReadDeviceIdentificationCompleted;
        
        public event System.EventHandler<ReadMultipleRegistersCompletedEventArgs> ReadMultipleRegistersCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> WriteMultipleRegistersCompleted;
        
        public event System.EventHandler<ReadCoilsCompletedEventArgs> ReadCoilsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> WriteMultipleCoilsCompleted;
        
        public event System.EventHandler<ReadInt32CompletedEventArgs> ReadInt32Completed;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> WriteInt32Completed;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ModbusXmlDaSoap.BeginReadEthernetStatistics(ReadEthernetStatisticsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReadEthernetStatistics(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginReadEthernetStatistics(System.AsyncCallback callback, object asyncState) {
            ReadEthernetStatisticsRequest inValue = new ReadEthernetStatisticsRequest();
            inValue.Body = new ReadEthernetStatisticsRequestBody();
            return ((ModbusXmlDaSoap)(this)).BeginReadEthernetStatistics(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadEthernetStatisticsResponse ModbusXmlDaSoap.EndReadEthernetStatistics(System.IAsyncResult result) {
            return base.Channel.EndReadEthernetStatistics(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private EthernetStatistics EndReadEthernetStatistics(System.IAsyncResult result) {
            ReadEthernetStatisticsResponse retVal = ((ModbusXmlDaSoap)(this)).EndReadEthernetStatistics(result);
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
            if ((this.ReadEthernetStatisticsCompleted != null)) {
                ClientBase<ModbusXmlDaSoap>.InvokeAsyncCompletedEventArgs e = ((ClientBase<ModbusXmlDaSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.ReadEthernetStatisticsCompleted(this, new ReadEthernetStatisticsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ReadEthernetStatisticsAsync() {
            this.ReadEthernetStatisticsAsync(null);
        }
        
        public void ReadEthernetStatisticsAsync(object userState) {
            if ((this.onBeginReadEthernetStatisticsDelegate == null)) {
                this.onBeginReadEthernetStatisticsDelegate = new ClientBase<ModbusXmlDaSoap>.BeginOperationDelegate(this.OnBeginReadEthernetStatistics);
            }
            if ((this.onEndReadEthernetStatisticsDelegate == null)) {
                this.onEndReadEthernetStatisticsDelegate = new ClientBase<ModbusXmlDaSoap>.EndOperationDelegate(this.OnEndReadEthernetStatistics);
            }
            if ((this.onReadEthernetStatisticsCompletedDelegate == null)) {
                this.onReadEthernetStatisticsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReadEthernetStatisticsCompleted);
            }
            base.InvokeAsync(this.onBeginReadEthernetStatisticsDelegate, null, this.onEndReadEthernetStatisticsDelegate, this.onReadEthernetStatisticsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ModbusXmlDaSoap.BeginReadDeviceIdentification(ReadDeviceIdentificationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReadDeviceIdentification(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginReadDeviceIdentification(int UnitID, System.AsyncCallback callback, object asyncState) {
            ReadDeviceIdentificationRequest inValue = new ReadDeviceIdentificationRequest();
            inValue.Body = new ReadDeviceIdentificationRequestBody();
            inValue.Body.UnitID = UnitID;
            return ((ModbusXmlDaSoap)(this)).BeginReadDeviceIdentification(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadDeviceIdentificationResponse ModbusXmlDaSoap.EndReadDeviceIdentification(System.IAsyncResult result) {
            return base.Channel.EndReadDeviceIdentification(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private DeviceIdentification EndReadDeviceIdentification(System.IAsyncResult result) {
            ReadDeviceIdentificationResponse retVal = ((ModbusXmlDaSoap)(this)).EndReadDeviceIdentification(result);
            return retVal.Body.ReadDeviceIdentificationResult;
        }
        
        private System.IAsyncResult OnBeginReadDeviceIdentification(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int UnitID = ((int)(inValues[0]));
            return this.BeginReadDeviceIdentification(UnitID, callback, asyncState);
        }
        
        private object[] OnEndReadDeviceIdentification(System.IAsyncResult result) {
            DeviceIdentification retVal = this.EndReadDeviceIdentification(result);
            return new object[] {
                    retVal};
        }
        
        private void OnReadDeviceIdentificationCompleted(object state) {
            if ((this.ReadDeviceIdentificationCompleted != null)) {
                ClientBase<ModbusXmlDaSoap>.InvokeAsyncCompletedEventArgs e = ((ClientBase<ModbusXmlDaSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.ReadDeviceIdentificationCompleted(this, new ReadDeviceIdentificationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ReadDeviceIdentificationAsync(int UnitID) {
            this.ReadDeviceIdentificationAsync(UnitID, null);
        }
        
        public void ReadDeviceIdentificationAsync(int UnitID, object userState) {
            if ((this.onBeginReadDeviceIdentificationDelegate == null)) {
                this.onBeginReadDeviceIdentificationDelegate = new ClientBase<ModbusXmlDaSoap>.BeginOperationDelegate(this.OnBeginReadDeviceIdentification);
            }
            if ((this.onEndReadDeviceIdentificationDelegate == null)) {
                this.onEndReadDeviceIdentificationDelegate = new ClientBase<ModbusXmlDaSoap>.EndOperationDelegate(this.OnEndReadDeviceIdentification);
            }
            if ((this.onReadDeviceIdentificationCompletedDelegate == null)) {
                this.onReadDeviceIdentificationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReadDeviceIdentificationCompleted);
            }
            base.InvokeAsync(this.onBeginReadDeviceIdentificationDelegate, new object[] {
                        UnitID}, this.onEndReadDeviceIdentificationDelegate, this.onReadDeviceIdentificationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ModbusXmlDaSoap.BeginReadMultipleRegisters(ReadMultipleRegistersRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReadMultipleRegisters(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginReadMultipleRegisters(int UnitID, int Address, int Quantity, System.AsyncCallback callback, object asyncState) {
            ReadMultipleRegistersRequest inValue = new ReadMultipleRegistersRequest();
            inValue.Body = new ReadMultipleRegistersRequestBody();
            inValue.Body.UnitID = UnitID;
            inValue.Body.Address = Address;
            inValue.Body.Quantity = Quantity;
            return ((ModbusXmlDaSoap)(this)).BeginReadMultipleRegisters(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadMultipleRegistersResponse ModbusXmlDaSoap.EndReadMultipleRegisters(System.IAsyncResult result) {
            return base.Channel.EndReadMultipleRegisters(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private ArrayOfInt EndReadMultipleRegisters(System.IAsyncResult result) {
            ReadMultipleRegistersResponse retVal = ((ModbusXmlDaSoap)(this)).EndReadMultipleRegisters(result);
            return retVal.Body.ReadMultipleRegistersResult;
        }

        private System.IAsyncResult OnBeginReadMultipleRegisters(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int UnitID = ((int)(inValues[0]));
            int Address = ((int)(inValues[1]));
            int Quantity = ((int)(inValues[2]));
            return this.BeginReadMultipleRegisters(UnitID, Address, Quantity, callback, asyncState);
        }
        
        private object[] OnEndReadMultipleRegisters(System.IAsyncResult result) {
            ArrayOfInt retVal = this.EndReadMultipleRegisters(result);
            return new object[] {
                    retVal};
        }
        
        private void OnReadMultipleRegistersCompleted(object state) {
            if ((this.ReadMultipleRegistersCompleted != null)) {
                ClientBase<ModbusXmlDaSoap>.InvokeAsyncCompletedEventArgs e = ((ClientBase<ModbusXmlDaSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.ReadMultipleRegistersCompleted(this, new ReadMultipleRegistersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ReadMultipleRegistersAsync(int UnitID, int Address, int Quantity) {
            this.ReadMultipleRegistersAsync(UnitID, Address, Quantity, null);
        }
        
        public void ReadMultipleRegistersAsync(int UnitID, int Address, int Quantity, object userState) {
            if ((this.onBeginReadMultipleRegistersDelegate == null)) {
                this.onBeginReadMultipleRegistersDelegate = new ClientBase<ModbusXmlDaSoap>.BeginOperationDelegate(this.OnBeginReadMultipleRegisters);
            }
            if ((this.onEndReadMultipleRegistersDelegate == null)) {
                this.onEndReadMultipleRegistersDelegate = new ClientBase<ModbusXmlDaSoap>.EndOperationDelegate(this.OnEndReadMultipleRegisters);
            }
            if ((this.onReadMultipleRegistersCompletedDelegate == null)) {
                this.onReadMultipleRegistersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReadMultipleRegistersCompleted);
            }
            base.InvokeAsync(this.onBeginReadMultipleRegistersDelegate, new object[] {
                        UnitID,
                        Address,
                        Quantity}, this.onEndReadMultipleRegistersDelegate, this.onReadMultipleRegistersCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ModbusXmlDaSoap.BeginWriteMultipleRegisters(WriteMultipleRegistersRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginWriteMultipleRegisters(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginWriteMultipleRegisters(int UnitID, int Address, ArrayOfInt Value, System.AsyncCallback callback, object asyncState) {
            WriteMultipleRegistersRequest inValue = new WriteMultipleRegistersRequest();
            inValue.Body = new WriteMultipleRegistersRequestBody();
            inValue.Body.UnitID = UnitID;
            inValue.Body.Address = Address;
            inValue.Body.Value = Value;
            return ((ModbusXmlDaSoap)(this)).BeginWriteMultipleRegisters(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WriteMultipleRegistersResponse ModbusXmlDaSoap.EndWriteMultipleRegisters(System.IAsyncResult result) {
            return base.Channel.EndWriteMultipleRegisters(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void EndWriteMultipleRegisters(System.IAsyncResult result) {
            ((ModbusXmlDaSoap)(this)).EndWriteMultipleRegisters(result);
        }
        
        private System.IAsyncResult OnBeginWriteMultipleRegisters(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int UnitID = ((int)(inValues[0]));
            int Address = ((int)(inValues[1]));
            ArrayOfInt Value = ((ArrayOfInt)(inValues[2]));
            return this.BeginWriteMultipleRegisters(UnitID, Address, Value, callback, asyncState);
        }
        
        private object[] OnEndWriteMultipleRegisters(System.IAsyncResult result) {
            this.EndWriteMultipleRegisters(result);
            return null;
        }
        
        private void OnWriteMultipleRegistersCompleted(object state) {
            if ((this.WriteMultipleRegistersCompleted != null)) {
                ClientBase<ModbusXmlDaSoap>.InvokeAsyncCompletedEventArgs e = ((ClientBase<ModbusXmlDaSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.WriteMultipleRegistersCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void WriteMultipleRegistersAsync(int UnitID, int Address, ArrayOfInt Value) {
            this.WriteMultipleRegistersAsync(UnitID, Address, Value, null);
        }
        
        public void WriteMultipleRegistersAsync(int UnitID, int Address, ArrayOfInt Value, object userState) {
            if ((this.onBeginWriteMultipleRegistersDelegate == null)) {
                this.onBeginWriteMultipleRegistersDelegate = new ClientBase<ModbusXmlDaSoap>.BeginOperationDelegate(this.OnBeginWriteMultipleRegisters);
            }
            if ((this.onEndWriteMultipleRegistersDelegate == null)) {
                this.onEndWriteMultipleRegistersDelegate = new ClientBase<ModbusXmlDaSoap>.EndOperationDelegate(this.OnEndWriteMultipleRegisters);
            }
            if ((this.onWriteMultipleRegistersCompletedDelegate == null)) {
                this.onWriteMultipleRegistersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnWriteMultipleRegistersCompleted);
            }
            base.InvokeAsync(this.onBeginWriteMultipleRegistersDelegate, new object[] {
                        UnitID,
                        Address,
                        Value}, this.onEndWriteMultipleRegistersDelegate, this.onWriteMultipleRegistersCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ModbusXmlDaSoap.BeginReadCoils(ReadCoilsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReadCoils(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginReadCoils(int UnitID, int Address, int Quantity, System.AsyncCallback callback, object asyncState) {
            ReadCoilsRequest inValue = new ReadCoilsRequest();
            inValue.Body = new ReadCoilsRequestBody();
            inValue.Body.UnitID = UnitID;
            inValue.Body.Address = Address;
            inValue.Body.Quantity = Quantity;
            return ((ModbusXmlDaSoap)(this)).BeginReadCoils(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadCoilsResponse ModbusXmlDaSoap.EndReadCoils(System.IAsyncResult result) {
            return base.Channel.EndReadCoils(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private ArrayOfInt EndReadCoils(System.IAsyncResult result) {
            ReadCoilsResponse retVal = ((ModbusXmlDaSoap)(this)).EndReadCoils(result);
            return retVal.Body.ReadCoilsResult;
        }
        
        private System.IAsyncResult OnBeginReadCoils(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int UnitID = ((int)(inValues[0]));
            int Address = ((int)(inValues[1]));
            int Quantity = ((int)(inValues[2]));
            return this.BeginReadCoils(UnitID, Address, Quantity, callback, asyncState);
        }
        
        private object[] OnEndReadCoils(System.IAsyncResult result) {
            ArrayOfInt retVal = this.EndReadCoils(result);
            return new object[] {
                    retVal};
        }
        
        private void OnReadCoilsCompleted(object state) {
            if ((this.ReadCoilsCompleted != null)) {
                ClientBase<ModbusXmlDaSoap>.InvokeAsyncCompletedEventArgs e = ((ClientBase<ModbusXmlDaSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.ReadCoilsCompleted(this, new ReadCoilsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ReadCoilsAsync(int UnitID, int Address, int Quantity) {
            this.ReadCoilsAsync(UnitID, Address, Quantity, null);
        }
        
        public void ReadCoilsAsync(int UnitID, int Address, int Quantity, object userState) {
            if ((this.onBeginReadCoilsDelegate == null)) {
                this.onBeginReadCoilsDelegate = new ClientBase<ModbusXmlDaSoap>.BeginOperationDelegate(this.OnBeginReadCoils);
            }
            if ((this.onEndReadCoilsDelegate == null)) {
                this.onEndReadCoilsDelegate = new ClientBase<ModbusXmlDaSoap>.EndOperationDelegate(this.OnEndReadCoils);
            }
            if ((this.onReadCoilsCompletedDelegate == null)) {
                this.onReadCoilsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReadCoilsCompleted);
            }
            base.InvokeAsync(this.onBeginReadCoilsDelegate, new object[] {
                        UnitID,
                        Address,
                        Quantity}, this.onEndReadCoilsDelegate, this.onReadCoilsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ModbusXmlDaSoap.BeginWriteMultipleCoils(WriteMultipleCoilsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginWriteMultipleCoils(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginWriteMultipleCoils(int UnitID, int Address, ArrayOfInt Value, System.AsyncCallback callback, object asyncState) {
            WriteMultipleCoilsRequest inValue = new WriteMultipleCoilsRequest();
            inValue.Body = new WriteMultipleCoilsRequestBody();
            inValue.Body.UnitID = UnitID;
            inValue.Body.Address = Address;
            inValue.Body.Value = Value;
            return ((ModbusXmlDaSoap)(this)).BeginWriteMultipleCoils(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WriteMultipleCoilsResponse ModbusXmlDaSoap.EndWriteMultipleCoils(System.IAsyncResult result) {
            return base.Channel.EndWriteMultipleCoils(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void EndWriteMultipleCoils(System.IAsyncResult result) {
            ((ModbusXmlDaSoap)(this)).EndWriteMultipleCoils(result);
        }
        
        private System.IAsyncResult OnBeginWriteMultipleCoils(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int UnitID = ((int)(inValues[0]));
            int Address = ((int)(inValues[1]));
            ArrayOfInt Value = ((ArrayOfInt)(inValues[2]));
            return this.BeginWriteMultipleCoils(UnitID, Address, Value, callback, asyncState);
        }
        
        private object[] OnEndWriteMultipleCoils(System.IAsyncResult result) {
            this.EndWriteMultipleCoils(result);
            return null;
        }
        
        private void OnWriteMultipleCoilsCompleted(object state) {
            if ((this.WriteMultipleCoilsCompleted != null)) {
                ClientBase<ModbusXmlDaSoap>.InvokeAsyncCompletedEventArgs e = ((ClientBase<ModbusXmlDaSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.WriteMultipleCoilsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void WriteMultipleCoilsAsync(int UnitID, int Address, ArrayOfInt Value) {
            this.WriteMultipleCoilsAsync(UnitID, Address, Value, null);
        }
        
        public void WriteMultipleCoilsAsync(int UnitID, int Address, ArrayOfInt Value, object userState) {
            if ((this.onBeginWriteMultipleCoilsDelegate == null)) {
                this.onBeginWriteMultipleCoilsDelegate = new ClientBase<ModbusXmlDaSoap>.BeginOperationDelegate(this.OnBeginWriteMultipleCoils);
            }
            if ((this.onEndWriteMultipleCoilsDelegate == null)) {
                this.onEndWriteMultipleCoilsDelegate = new ClientBase<ModbusXmlDaSoap>.EndOperationDelegate(this.OnEndWriteMultipleCoils);
            }
            if ((this.onWriteMultipleCoilsCompletedDelegate == null)) {
                this.onWriteMultipleCoilsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnWriteMultipleCoilsCompleted);
            }
            base.InvokeAsync(this.onBeginWriteMultipleCoilsDelegate, new object[] {
                        UnitID,
                        Address,
                        Value}, this.onEndWriteMultipleCoilsDelegate, this.onWriteMultipleCoilsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ModbusXmlDaSoap.BeginReadInt32(ReadInt32Request request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReadInt32(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginReadInt32(int UnitID, int Address, int Quantity, System.AsyncCallback callback, object asyncState) {
            ReadInt32Request inValue = new ReadInt32Request();
            inValue.Body = new ReadInt32RequestBody();
            inValue.Body.UnitID = UnitID;
            inValue.Body.Address = Address;
            inValue.Body.Quantity = Quantity;
            return ((ModbusXmlDaSoap)(this)).BeginReadInt32(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadInt32Response ModbusXmlDaSoap.EndReadInt32(System.IAsyncResult result) {
            return base.Channel.EndReadInt32(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private ArrayOfInt EndReadInt32(System.IAsyncResult result) {
            ReadInt32Response retVal = ((ModbusXmlDaSoap)(this)).EndReadInt32(result);
            return retVal.Body.ReadInt32Result;
        }

        private System.IAsyncResult OnBeginReadInt32(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int UnitID = ((int)(inValues[0]));
            int Address = ((int)(inValues[1]));
            int Quantity = ((int)(inValues[2]));
            return this.BeginReadInt32(UnitID, Address, Quantity, callback, asyncState);
        }
        
        private object[] OnEndReadInt32(System.IAsyncResult result) {
            ArrayOfInt retVal = this.EndReadInt32(result);
            return new object[] {
                    retVal};
        }
        
        private void OnReadInt32Completed(object state) {
            if ((this.ReadInt32Completed != null)) {
                ClientBase<ModbusXmlDaSoap>.InvokeAsyncCompletedEventArgs e = ((ClientBase<ModbusXmlDaSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.ReadInt32Completed(this, new ReadInt32CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ReadInt32Async(int UnitID, int Address, int Quantity) {
            this.ReadInt32Async(UnitID, Address, Quantity, null);
        }
        
        public void ReadInt32Async(int UnitID, int Address, int Quantity, object userState) {
            if ((this.onBeginReadInt32Delegate == null)) {
                this.onBeginReadInt32Delegate = new ClientBase<ModbusXmlDaSoap>.BeginOperationDelegate(this.OnBeginReadInt32);
            }
            if ((this.onEndReadInt32Delegate == null)) {
                this.onEndReadInt32Delegate = new ClientBase<ModbusXmlDaSoap>.EndOperationDelegate(this.OnEndReadInt32);
            }
            if ((this.onReadInt32CompletedDelegate == null)) {
                this.onReadInt32CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReadInt32Completed);
            }
            base.InvokeAsync(this.onBeginReadInt32Delegate, new object[] {
                        UnitID,
                        Address,
                        Quantity}, this.onEndReadInt32Delegate, this.onReadInt32CompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ModbusXmlDaSoap.BeginWriteInt32(WriteInt32Request request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginWriteInt32(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginWriteInt32(int UnitID, int Address, ArrayOfInt Value, System.AsyncCallback callback, object asyncState) {
            WriteInt32Request inValue = new WriteInt32Request();
            inValue.Body = new WriteInt32RequestBody();
            inValue.Body.UnitID = UnitID;
            inValue.Body.Address = Address;
            inValue.Body.Value = Value;
            return ((ModbusXmlDaSoap)(this)).BeginWriteInt32(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WriteInt32Response ModbusXmlDaSoap.EndWriteInt32(System.IAsyncResult result) {
            return base.Channel.EndWriteInt32(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void EndWriteInt32(System.IAsyncResult result) {
            ((ModbusXmlDaSoap)(this)).EndWriteInt32(result);
        }
        
        private System.IAsyncResult OnBeginWriteInt32(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int UnitID = ((int)(inValues[0]));
            int Address = ((int)(inValues[1]));
            ArrayOfInt Value = ((ArrayOfInt)(inValues[2]));
            return this.BeginWriteInt32(UnitID, Address, Value, callback, asyncState);
        }
        
        private object[] OnEndWriteInt32(System.IAsyncResult result) {
            this.EndWriteInt32(result);
            return null;
        }
        
        private void OnWriteInt32Completed(object state) {
            if ((this.WriteInt32Completed != null)) {
                ClientBase<ModbusXmlDaSoap>.InvokeAsyncCompletedEventArgs e = ((ClientBase<ModbusXmlDaSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.WriteInt32Completed(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void WriteInt32Async(int UnitID, int Address, ArrayOfInt Value) {
            this.WriteInt32Async(UnitID, Address, Value, null);
        }
        
        public void WriteInt32Async(int UnitID, int Address, ArrayOfInt Value, object userState) {
            if ((this.onBeginWriteInt32Delegate == null)) {
                this.onBeginWriteInt32Delegate = new ClientBase<ModbusXmlDaSoap>.BeginOperationDelegate(this.OnBeginWriteInt32);
            }
            if ((this.onEndWriteInt32Delegate == null)) {
                this.onEndWriteInt32Delegate = new ClientBase<ModbusXmlDaSoap>.EndOperationDelegate(this.OnEndWriteInt32);
            }
            if ((this.onWriteInt32CompletedDelegate == null)) {
                this.onWriteInt32CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnWriteInt32Completed);
            }
            base.InvokeAsync(this.onBeginWriteInt32Delegate, new object[] {
                        UnitID,
                        Address,
                        Value}, this.onEndWriteInt32Delegate, this.onWriteInt32CompletedDelegate, userState);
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
                ClientBase<ModbusXmlDaSoap>.InvokeAsyncCompletedEventArgs e = ((ClientBase<ModbusXmlDaSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new ClientBase<ModbusXmlDaSoap>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new ClientBase<ModbusXmlDaSoap>.EndOperationDelegate(this.OnEndOpen);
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
                ClientBase<ModbusXmlDaSoap>.InvokeAsyncCompletedEventArgs e = ((ClientBase<ModbusXmlDaSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new ClientBase<ModbusXmlDaSoap>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new ClientBase<ModbusXmlDaSoap>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override ModbusXmlDaSoap CreateChannel() {
            return new ModbusXmlDaSoapClientChannel(this);
        }
        
        private class ModbusXmlDaSoapClientChannel : ClientBase<ModbusXmlDaSoap>.ChannelBase<ModbusXmlDaSoap>, ModbusXmlDaSoap {
            
            public ModbusXmlDaSoapClientChannel(ClientBase<ModbusXmlDaSoap> client) : 
                    base(client) {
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
            
            public System.IAsyncResult BeginReadDeviceIdentification(ReadDeviceIdentificationRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("ReadDeviceIdentification", _args, callback, asyncState);
                return _result;
            }
            
            public ReadDeviceIdentificationResponse EndReadDeviceIdentification(System.IAsyncResult result) {
                object[] _args = new object[0];
                ReadDeviceIdentificationResponse _result = ((ReadDeviceIdentificationResponse)(base.EndInvoke("ReadDeviceIdentification", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginReadMultipleRegisters(ReadMultipleRegistersRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("ReadMultipleRegisters", _args, callback, asyncState);
                return _result;
            }
            
            public ReadMultipleRegistersResponse EndReadMultipleRegisters(System.IAsyncResult result) {
                object[] _args = new object[0];
                ReadMultipleRegistersResponse _result = ((ReadMultipleRegistersResponse)(base.EndInvoke("ReadMultipleRegisters", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginWriteMultipleRegisters(WriteMultipleRegistersRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("WriteMultipleRegisters", _args, callback, asyncState);
                return _result;
            }
            
            public WriteMultipleRegistersResponse EndWriteMultipleRegisters(System.IAsyncResult result) {
                object[] _args = new object[0];
                WriteMultipleRegistersResponse _result = ((WriteMultipleRegistersResponse)(base.EndInvoke("WriteMultipleRegisters", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginReadCoils(ReadCoilsRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("ReadCoils", _args, callback, asyncState);
                return _result;
            }
            
            public ReadCoilsResponse EndReadCoils(System.IAsyncResult result) {
                object[] _args = new object[0];
                ReadCoilsResponse _result = ((ReadCoilsResponse)(base.EndInvoke("ReadCoils", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginWriteMultipleCoils(WriteMultipleCoilsRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("WriteMultipleCoils", _args, callback, asyncState);
                return _result;
            }
            
            public WriteMultipleCoilsResponse EndWriteMultipleCoils(System.IAsyncResult result) {
                object[] _args = new object[0];
                WriteMultipleCoilsResponse _result = ((WriteMultipleCoilsResponse)(base.EndInvoke("WriteMultipleCoils", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginReadInt32(ReadInt32Request request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("ReadInt32", _args, callback, asyncState);
                return _result;
            }
            
            public ReadInt32Response EndReadInt32(System.IAsyncResult result) {
                object[] _args = new object[0];
                ReadInt32Response _result = ((ReadInt32Response)(base.EndInvoke("ReadInt32", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginWriteInt32(WriteInt32Request request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("WriteInt32", _args, callback, asyncState);
                return _result;
            }
            
            public WriteInt32Response EndWriteInt32(System.IAsyncResult result) {
                object[] _args = new object[0];
                WriteInt32Response _result = ((WriteInt32Response)(base.EndInvoke("WriteInt32", _args, result)));
                return _result;
            }
        }
    }
}
