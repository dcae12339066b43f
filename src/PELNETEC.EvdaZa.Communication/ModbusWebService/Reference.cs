namespace PELNETEC.EvdaZa.Communication.ModbusWebService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EthernetStatistics", Namespace="http://www.zallanex-electric.com/ws/ModbusXmlDa/")]
    public class EthernetStatistics : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string MacAddressField;
        
        private string BoardStatusField;
        
        private string ReceiveInterruptField;
        
        private string TransmitInterruptField;
        
        private string JabberFailureCountField;
        
        private string TotalCollisionsField;
        
        private string ReceiveMissedPacketErrorsField;
        
        private string ReservedField;
        
        private string ChipRestartCountField;
        
        private string FramingErrorsField;
        
        private string OverflowErrorsField;
        
        private string CRCErrorsField;
        
        private string ReceiveBufferErrorsField;
        
        private string TransmitBufferErrorsField;
        
        private string SiloUnderflowField;
        
        private string LateCollisionField;
        
        private string LostCarrierField;
        
        private string CollisionTransmitFailureField;
        
        private string IPAddressField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string MacAddress {
            get {
                return this.MacAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.MacAddressField, value) != true)) {
                    this.MacAddressField = value;
                    this.RaisePropertyChanged("MacAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=1)]
        public string BoardStatus {
            get {
                return this.BoardStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.BoardStatusField, value) != true)) {
                    this.BoardStatusField = value;
                    this.RaisePropertyChanged("BoardStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=2)]
        public string ReceiveInterrupt {
            get {
                return this.ReceiveInterruptField;
            }
            set {
                if ((object.ReferenceEquals(this.ReceiveInterruptField, value) != true)) {
                    this.ReceiveInterruptField = value;
                    this.RaisePropertyChanged("ReceiveInterrupt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=3)]
        public string TransmitInterrupt {
            get {
                return this.TransmitInterruptField;
            }
            set {
                if ((object.ReferenceEquals(this.TransmitInterruptField, value) != true)) {
                    this.TransmitInterruptField = value;
                    this.RaisePropertyChanged("TransmitInterrupt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=4)]
        public string JabberFailureCount {
            get {
                return this.JabberFailureCountField;
            }
            set {
                if ((object.ReferenceEquals(this.JabberFailureCountField, value) != true)) {
                    this.JabberFailureCountField = value;
                    this.RaisePropertyChanged("JabberFailureCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=5)]
        public string TotalCollisions {
            get {
                return this.TotalCollisionsField;
            }
            set {
                if ((object.ReferenceEquals(this.TotalCollisionsField, value) != true)) {
                    this.TotalCollisionsField = value;
                    this.RaisePropertyChanged("TotalCollisions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=6)]
        public string ReceiveMissedPacketErrors {
            get {
                return this.ReceiveMissedPacketErrorsField;
            }
            set {
                if ((object.ReferenceEquals(this.ReceiveMissedPacketErrorsField, value) != true)) {
                    this.ReceiveMissedPacketErrorsField = value;
                    this.RaisePropertyChanged("ReceiveMissedPacketErrors");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=7)]
        public string Reserved {
            get {
                return this.ReservedField;
            }
            set {
                if ((object.ReferenceEquals(this.ReservedField, value) != true)) {
                    this.ReservedField = value;
                    this.RaisePropertyChanged("Reserved");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=8)]
        public string ChipRestartCount {
            get {
                return this.ChipRestartCountField;
            }
            set {
                if ((object.ReferenceEquals(this.ChipRestartCountField, value) != true)) {
                    this.ChipRestartCountField = value;
                    this.RaisePropertyChanged("ChipRestartCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=9)]
        public string FramingErrors {
            get {
                return this.FramingErrorsField;
            }
            set {
                if ((object.ReferenceEquals(this.FramingErrorsField, value) != true)) {
                    this.FramingErrorsField = value;
                    this.RaisePropertyChanged("FramingErrors");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=10)]
        public string OverflowErrors {
            get {
                return this.OverflowErrorsField;
            }
            set {
                if ((object.ReferenceEquals(this.OverflowErrorsField, value) != true)) {
                    this.OverflowErrorsField = value;
                    this.RaisePropertyChanged("OverflowErrors");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=11)]
        public string CRCErrors {
            get {
                return this.CRCErrorsField;
            }
            set {
                if ((object.ReferenceEquals(this.CRCErrorsField, value) != true)) {
                    this.CRCErrorsField = value;
                    this.RaisePropertyChanged("CRCErrors");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=12)]
        public string ReceiveBufferErrors {
            get {
                return this.ReceiveBufferErrorsField;
            }
            set {
                if ((object.ReferenceEquals(this.ReceiveBufferErrorsField, value) != true)) {
                    this.ReceiveBufferErrorsField = value;
                    this.RaisePropertyChanged("ReceiveBufferErrors");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=13)]
        public string TransmitBufferErrors {
            get {
                return this.TransmitBufferErrorsField;
            }
            set {
                if ((object.ReferenceEquals(this.TransmitBufferErrorsField, value) != true)) {
                    this.TransmitBufferErrorsField = value;
                    this.RaisePropertyChanged("TransmitBufferErrors");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=14)]
        public string SiloUnderflow {
            get {
                return this.SiloUnderflowField;
            }
            set {
                if ((object.ReferenceEquals(this.SiloUnderflowField, value) != true)) {
                    this.SiloUnderflowField = value;
                    this.RaisePropertyChanged("SiloUnderflow");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=15)]
        public string LateCollision {
            get {
                return this.LateCollisionField;
            }
            set {
                if ((object.ReferenceEquals(this.LateCollisionField, value) != true)) {
                    this.LateCollisionField = value;
                    this.RaisePropertyChanged("LateCollision");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=16)]
        public string LostCarrier {
            get {
                return this.LostCarrierField;
            }
            set {
                if ((object.ReferenceEquals(this.LostCarrierField, value) != true)) {
                    this.LostCarrierField = value;
                    this.RaisePropertyChanged("LostCarrier");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=17)]
        public string CollisionTransmitFailure {
            get {
                return this.CollisionTransmitFailureField;
            }
            set {
                if ((object.ReferenceEquals(this.CollisionTransmitFailureField, value) != true)) {
                    this.CollisionTransmitFailureField = value;
                    this.RaisePropertyChanged("CollisionTransmitFailure");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=18)]
        public string IPAddress {
            get {
                return this.IPAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.IPAddressField, value) != true)) {
                    this.IPAddressField = value;
                    this.RaisePropertyChanged("IPAddress");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfInt", Namespace="http://www.zallanex-electric.com/ws/ModbusXmlDa/", ItemName="int")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ArrayOfInt : System.Collections.ObjectModel.ObservableCollection<int> {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceIdentification", Namespace="http://www.zallanex-electric.com/ws/ModbusXmlDa/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class DeviceIdentification : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string VendorNameField;
        
        private string ProductCodeField;
        
        private string MajorMinorRevisionField;
        
        private string VendorUrlField;
        
        private string ProductNameField;
        
        private string ModelNameField;
        
        private string UserApplicationNameField;
        
        private string TRImplementationClassField;
        
        private string TRCommunicationServicesField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string VendorName {
            get {
                return this.VendorNameField;
            }
            set {
                if ((object.ReferenceEquals(this.VendorNameField, value) != true)) {
                    this.VendorNameField = value;
                    this.RaisePropertyChanged("VendorName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=1)]
        public string ProductCode {
            get {
                return this.ProductCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductCodeField, value) != true)) {
                    this.ProductCodeField = value;
                    this.RaisePropertyChanged("ProductCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=2)]
        public string MajorMinorRevision {
            get {
                return this.MajorMinorRevisionField;
            }
            set {
                if ((object.ReferenceEquals(this.MajorMinorRevisionField, value) != true)) {
                    this.MajorMinorRevisionField = value;
                    this.RaisePropertyChanged("MajorMinorRevision");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=3)]
        public string VendorUrl {
            get {
                return this.VendorUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.VendorUrlField, value) != true)) {
                    this.VendorUrlField = value;
                    this.RaisePropertyChanged("VendorUrl");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=4)]
        public string ProductName {
            get {
                return this.ProductNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductNameField, value) != true)) {
                    this.ProductNameField = value;
                    this.RaisePropertyChanged("ProductName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=5)]
        public string ModelName {
            get {
                return this.ModelNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ModelNameField, value) != true)) {
                    this.ModelNameField = value;
                    this.RaisePropertyChanged("ModelName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=6)]
        public string UserApplicationName {
            get {
                return this.UserApplicationNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserApplicationNameField, value) != true)) {
                    this.UserApplicationNameField = value;
                    this.RaisePropertyChanged("UserApplicationName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=7)]
        public string TRImplementationClass {
            get {
                return this.TRImplementationClassField;
            }
            set {
                if ((object.ReferenceEquals(this.TRImplementationClassField, value) != true)) {
                    this.TRImplementationClassField = value;
                    this.RaisePropertyChanged("TRImplementationClass");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false, Order=8)]
        public string TRCommunicationServices {
            get {
                return this.TRCommunicationServicesField;
            }
            set {
                if ((object.ReferenceEquals(this.TRCommunicationServicesField, value) != true)) {
                    this.TRCommunicationServicesField = value;
                    this.RaisePropertyChanged("TRCommunicationServices");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReadEthernetStatisticsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadEthernetStatistics", Namespace="http://www.zallanex-electric.com/ws/ModbusXmlDa/", Order=0)]
        public ReadEthernetStatisticsRequestBody Body;
        
        public ReadEthernetStatisticsRequest() {
        }
        
        public ReadEthernetStatisticsRequest(ReadEthernetStatisticsRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReadEthernetStatisticsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadEthernetStatisticsResponse", Namespace="http://www.zallanex-electric.com/ws/ModbusXmlDa/", Order=0)]
        public ReadEthernetStatisticsResponseBody Body;
        
        public ReadEthernetStatisticsResponse() {
        }
        
        public ReadEthernetStatisticsResponse(ReadEthernetStatisticsResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReadDeviceIdentificationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadDeviceIdentification", Namespace="http://www.zallanex-electric.com/ws/ModbusXmlDa/", Order=0)]
        public ReadDeviceIdentificationRequestBody Body;
        
        public ReadDeviceIdentificationRequest() {
        }
        
        public ReadDeviceIdentificationRequest(ReadDeviceIdentificationRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.zallanex-electric.com/ws/ModbusXmlDa/")]
    public class ReadDeviceIdentificationRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int UnitID;
        
        public ReadDeviceIdentificationRequestBody() {
        }
        
        public ReadDeviceIdentificationRequestBody(int UnitID) {
            this.UnitID = UnitID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReadDeviceIdentificationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadDeviceIdentificationResponse", Namespace="http://www.zallanex-electric.com/ws/ModbusXmlDa/", Order=0)]
        public ReadDeviceIdentificationResponseBody Body;
        
        public ReadDeviceIdentificationResponse() {
        }
        
        public ReadDeviceIdentificationResponse(ReadDeviceIdentificationResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.zallanex-electric.com/ws/ModbusXmlDa/")]
    public class ReadDeviceIdentificationResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DeviceIdentification ReadDeviceIdentificationResult;
        
        public ReadDeviceIdentificationResponseBody() {
        }
        
        public ReadDeviceIdentificationResponseBody(DeviceIdentification ReadDeviceIdentificationResult) {
            this.ReadDeviceIdentificationResult = ReadDeviceIdentificationResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.zallanex-electric.com/ws/ModbusXmlDa/")]
    public class ReadMultipleRegistersRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int UnitID;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int Address;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int Quantity;
        
        public ReadMultipleRegistersRequestBody() {
        }
        
        public ReadMultipleRegistersRequestBody(int UnitID, int Address, int Quantity) {
            this.UnitID = UnitID;
            this.Address = Address;
            this.Quantity = Quantity;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReadMultipleRegistersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadMultipleRegistersResponse", Namespace="http://www.zallanex-electric.com/ws/ModbusXmlDa/", Order=0)]
        public ReadMultipleRegistersResponseBody Body;
        
        public ReadMultipleRegistersResponse() {
        }
        
        public ReadMultipleRegistersResponse(ReadMultipleRegistersResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class WriteMultipleRegistersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WriteMultipleRegisters", Namespace="http://www.zallanex-electric.com/ws/ModbusXmlDa/", Order=0)]
        public WriteMultipleRegistersRequestBody Body;
        
        public WriteMultipleRegistersRequest() {
        }
        
        public WriteMultipleRegistersRequest(WriteMultipleRegistersRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.zallanex-electric.com/ws/ModbusXmlDa/")]
    public class WriteMultipleRegistersRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int UnitID;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int Address;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public ArrayOfInt Value;
        
        public WriteMultipleRegistersRequestBody() {
        }
        
        public WriteMultipleRegistersRequestBody(int UnitID, int Address, ArrayOfInt Value) {
            this.UnitID = UnitID;
            this.Address = Address;
            this.Value = Value;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class WriteMultipleRegistersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WriteMultipleRegistersResponse", Namespace="http://www.zallanex-electric.com/ws/ModbusXmlDa/", Order=0)]
        public WriteMultipleRegistersResponseBody Body;
        
        public WriteMultipleRegistersResponse() {
        }
        
        public WriteMultipleRegistersResponse(WriteMultipleRegistersResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReadCoilsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadCoils", Namespace="http://www.zallanex-electric.com/ws/ModbusXmlDa/", Order=0)]
        public ReadCoilsRequestBody Body;
        
        public ReadCoilsRequest() {
        }
        
        public ReadCoilsRequest(ReadCoilsRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.zallanex-electric.com/ws/ModbusXmlDa/")]
    public class ReadCoilsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int UnitID;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int Address;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int Quantity;
        
        public ReadCoilsRequestBody() {
        }
        
        public ReadCoilsRequestBody(int UnitID, int Address, int Quantity) {
            this.UnitID = UnitID;
            this.Address = Address;
            this.Quantity = Quantity;
        }
    }
}
