using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace PELNETEC.EvdaZa.Communication.EthernetWebService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Eth/")]
    public class ReadPortStatisticsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int Port;
        
        public ReadPortStatisticsRequestBody() {
        }
        
        public ReadPortStatisticsRequestBody(int Port) {
            this.Port = Port;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Eth/")]
    public class ReadPortStatisticsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public PortStatistics ReadPortStatisticsResult;

        public ReadPortStatisticsResponseBody() {
        }
        
        public ReadPortStatisticsResponseBody(PortStatistics ReadPortStatisticsResult) {
            this.ReadPortStatisticsResult = ReadPortStatisticsResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReadPortStatisticsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.plcvendor.example/ws/Eth/", Order=0, Name="ReadPortStatistics")]
        public ReadPortStatisticsRequestBody Body;

        public ReadPortStatisticsRequest() {
        }
        
        public ReadPortStatisticsRequest(ReadPortStatisticsRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EthernetIP", Namespace="http://www.plcvendor.example/ws/Eth/")]
    public partial class EthernetIP : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string IPAddressField;
        
        private string MacAddressField;
        
        private string SubnetMaskField;
        
        private string GatewayField;
        
        private string HostNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string SubnetMask {
            get {
                return this.SubnetMaskField;
            }
            set {
                if ((object.ReferenceEquals(this.SubnetMaskField, value) != true)) {
                    this.SubnetMaskField = value;
                    this.RaisePropertyChanged("SubnetMask");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Gateway {
            get {
                return this.GatewayField;
            }
            set {
                if ((object.ReferenceEquals(this.GatewayField, value) != true)) {
                    this.GatewayField = value;
                    this.RaisePropertyChanged("Gateway");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string HostName {
            get {
                return this.HostNameField;
            }
            set {
                if ((object.ReferenceEquals(this.HostNameField, value) != true)) {
                    this.HostNameField = value;
                    this.RaisePropertyChanged("HostName");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EthernetStatistics", Namespace="http://www.plcvendor.example/ws/Eth/")]
    public partial class EthernetStatistics : object, System.ComponentModel.INotifyPropertyChanged {
        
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
        
        private string SubnetMaskField;
        
        private string GatewayField;
        
        private string HostNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string SubnetMask {
            get {
                return this.SubnetMaskField;
            }
            set {
                if ((object.ReferenceEquals(this.SubnetMaskField, value) != true)) {
                    this.SubnetMaskField = value;
                    this.RaisePropertyChanged("SubnetMask");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string Gateway {
            get {
                return this.GatewayField;
            }
            set {
                if ((object.ReferenceEquals(this.GatewayField, value) != true)) {
                    this.GatewayField = value;
                    this.RaisePropertyChanged("Gateway");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string HostName {
            get {
                return this.HostNameField;
            }
            set {
                if ((object.ReferenceEquals(this.HostNameField, value) != true)) {
                    this.HostNameField = value;
                    this.RaisePropertyChanged("HostName");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PortStatistics", Namespace="http://www.plcvendor.example/ws/Eth/")]
    public partial class PortStatistics : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string LogicalPortNumberField;
        
        private string LinkSpeedOperationalField;
        
        private string EtherControlOperationalField;
        
        private string NumFramesXmitField;
        
        private string NumFramesReceivedField;
        
        private string NumEtherCollisionsField;
        
        private string NumEtherExcessiveCollisionsField;
        
        private string LateCollisionsField;
        
        private string CRCErrorsField;
        
        private string NumOctetsReceivedField;
        
        private string NumInboundPacketsErrorField;
        
        private string NumInboundPacketsDiscardField;
        
        private string NumOctetsSentField;
        
        private string NumOutboundPacketsErrorField;
        
        private string NumOutboundPacketsDiscardField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string LogicalPortNumber {
            get {
                return this.LogicalPortNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.LogicalPortNumberField, value) != true)) {
                    this.LogicalPortNumberField = value;
                    this.RaisePropertyChanged("LogicalPortNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string LinkSpeedOperational {
            get {
                return this.LinkSpeedOperationalField;
            }
            set {
                if ((object.ReferenceEquals(this.LinkSpeedOperationalField, value) != true)) {
                    this.LinkSpeedOperationalField = value;
                    this.RaisePropertyChanged("LinkSpeedOperational");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string EtherControlOperational {
            get {
                return this.EtherControlOperationalField;
            }
            set {
                if ((object.ReferenceEquals(this.EtherControlOperationalField, value) != true)) {
                    this.EtherControlOperationalField = value;
                    this.RaisePropertyChanged("EtherControlOperational");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string NumFramesXmit {
            get {
                return this.NumFramesXmitField;
            }
            set {
                if ((object.ReferenceEquals(this.NumFramesXmitField, value) != true)) {
                    this.NumFramesXmitField = value;
                    this.RaisePropertyChanged("NumFramesXmit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string NumFramesReceived {
            get {
                return this.NumFramesReceivedField;
            }
            set {
                if ((object.ReferenceEquals(this.NumFramesReceivedField, value) != true)) {
                    this.NumFramesReceivedField = value;
                    this.RaisePropertyChanged("NumFramesReceived");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string NumEtherCollisions {
            get {
                return this.NumEtherCollisionsField;
            }
            set {
                if ((object.ReferenceEquals(this.NumEtherCollisionsField, value) != true)) {
                    this.NumEtherCollisionsField = value;
                    this.RaisePropertyChanged("NumEtherCollisions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string NumEtherExcessiveCollisions {
            get {
                return this.NumEtherExcessiveCollisionsField;
            }
            set {
                if ((object.ReferenceEquals(this.NumEtherExcessiveCollisionsField, value) != true)) {
                    this.NumEtherExcessiveCollisionsField = value;
                    this.RaisePropertyChanged("NumEtherExcessiveCollisions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string LateCollisions {
            get {
                return this.LateCollisionsField;
            }
            set {
                if ((object.ReferenceEquals(this.LateCollisionsField, value) != true)) {
                    this.LateCollisionsField = value;
                    this.RaisePropertyChanged("LateCollisions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string NumOctetsReceived {
            get {
                return this.NumOctetsReceivedField;
            }
            set {
                if ((object.ReferenceEquals(this.NumOctetsReceivedField, value) != true)) {
                    this.NumOctetsReceivedField = value;
                    this.RaisePropertyChanged("NumOctetsReceived");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string NumInboundPacketsError {
            get {
                return this.NumInboundPacketsErrorField;
            }
            set {
                if ((object.ReferenceEquals(this.NumInboundPacketsErrorField, value) != true)) {
                    this.NumInboundPacketsErrorField = value;
                    this.RaisePropertyChanged("NumInboundPacketsError");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string NumInboundPacketsDiscard {
            get {
                return this.NumInboundPacketsDiscardField;
            }
            set {
                if ((object.ReferenceEquals(this.NumInboundPacketsDiscardField, value) != true)) {
                    this.NumInboundPacketsDiscardField = value;
                    this.RaisePropertyChanged("NumInboundPacketsDiscard");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string NumOctetsSent {
            get {
                return this.NumOctetsSentField;
            }
            set {
                if ((object.ReferenceEquals(this.NumOctetsSentField, value) != true)) {
                    this.NumOctetsSentField = value;
                    this.RaisePropertyChanged("NumOctetsSent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string NumOutboundPacketsError {
            get {
                return this.NumOutboundPacketsErrorField;
            }
            set {
                if ((object.ReferenceEquals(this.NumOutboundPacketsErrorField, value) != true)) {
                    this.NumOutboundPacketsErrorField = value;
                    this.RaisePropertyChanged("NumOutboundPacketsError");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string NumOutboundPacketsDiscard {
            get {
                return this.NumOutboundPacketsDiscardField;
            }
            set {
                if ((object.ReferenceEquals(this.NumOutboundPacketsDiscardField, value) != true)) {
                    this.NumOutboundPacketsDiscardField = value;
                    this.RaisePropertyChanged("NumOutboundPacketsDiscard");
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadEthernetIPRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadEthernetIP", Namespace="http://www.plcvendor.example/ws/Eth/", Order=0)]
        public ReadEthernetIPRequestBody Body;
        
        public ReadEthernetIPRequest() {
        }
        
        public ReadEthernetIPRequest(ReadEthernetIPRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Eth/")]
    public partial class ReadEthernetIPRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public ushort Rack;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public ushort Module;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public ushort Channel;
        
        public ReadEthernetIPRequestBody() {
        }
        
        public ReadEthernetIPRequestBody(ushort Rack, ushort Module, ushort Channel) {
            this.Rack = Rack;
            this.Module = Module;
            this.Channel = Channel;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadEthernetIPResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadEthernetIPResponse", Namespace="http://www.plcvendor.example/ws/Eth/", Order=0)]
        public ReadEthernetIPResponseBody Body;
        
        public ReadEthernetIPResponse() {
        }
        
        public ReadEthernetIPResponse(ReadEthernetIPResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Eth/")]
    public partial class ReadEthernetIPResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public EthernetIP ReadEthernetIPResult;
        
        public ReadEthernetIPResponseBody() {
        }
        
        public ReadEthernetIPResponseBody(EthernetIP ReadEthernetIPResult) {
            this.ReadEthernetIPResult = ReadEthernetIPResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadEthernetStatisticsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadEthernetStatistics", Namespace="http://www.plcvendor.example/ws/Eth/", Order=0)]
        public ReadEthernetStatisticsRequestBody Body;
        
        public ReadEthernetStatisticsRequest() {
        }
        
        public ReadEthernetStatisticsRequest(ReadEthernetStatisticsRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Eth/")]
    public partial class ReadEthernetStatisticsRequestBody {
        
        public ReadEthernetStatisticsRequestBody() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadEthernetStatisticsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadEthernetStatisticsResponse", Namespace="http://www.plcvendor.example/ws/Eth/", Order=0)]
        public ReadEthernetStatisticsResponseBody Body;
        
        public ReadEthernetStatisticsResponse() {
        }
        
        public ReadEthernetStatisticsResponse(ReadEthernetStatisticsResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Eth/")]
    public partial class ReadEthernetStatisticsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public EthernetStatistics ReadEthernetStatisticsResult;
        
        public ReadEthernetStatisticsResponseBody() {
        }
        
        public ReadEthernetStatisticsResponseBody(EthernetStatistics ReadEthernetStatisticsResult) {
            this.ReadEthernetStatisticsResult = ReadEthernetStatisticsResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadPortStatisticsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadPortStatisticsResponse", Namespace="http://www.plcvendor.example/ws/Eth/", Order=0)]
        public ReadPortStatisticsResponseBody Body;
        
        public ReadPortStatisticsResponse() {
        }
        
        public ReadPortStatisticsResponse(ReadPortStatisticsResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ReadEthernetIPCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ReadEthernetIPCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public EthernetIP Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((EthernetIP)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ReadEthernetStatisticsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ReadEthernetStatisticsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public EthernetStatistics Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((EthernetStatistics)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ClearEthernetStatisticsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ClearEthernetStatisticsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ReadPortStatisticsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ReadPortStatisticsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public PortStatistics Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((PortStatistics)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ClearPortStatisticsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ClearPortStatisticsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
}
