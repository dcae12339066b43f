// Generated types of the Umas service (svcutil shape): the data contracts, the message contracts
// with their bodies, and the completion event arguments that UmasSoapClient raises.
namespace PELNETEC.EvdaZa.Communication.UmasWebService {
    
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://www.plcvendor.example/ws/Umas/", ItemName="string")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ArrayOfString : System.Collections.ObjectModel.ObservableCollection<string> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Bol", Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class Bol : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string AddressField;
        
        private string TypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Address {
            get {
                return this.AddressField;
            }
            set {
                if ((object.ReferenceEquals(this.AddressField, value) != true)) {
                    this.AddressField = value;
                    this.RaisePropertyChanged("Address");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="VariableInfos", Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class VariableInfos : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="PlcStatus", Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class PlcStatus : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string PlcStateField;
        
        private string UcStatusField;
        
        private int NumberOfSignaturesField;
        
        private string EventsDisabledField;
        
        private int NbForcedBitsField;
        
        private string HotStandbyStatusField;
        
        private string SpecificSafetyUcStatusField;
        
        private string SpecificSDCardUcStatusField;
        
        private string ExtendedUcStatusField;
        
        private int NumberOfTasksField;
        
        private System.Collections.ObjectModel.ObservableCollection<Signature> SignaturesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string PlcState {
            get {
                return this.PlcStateField;
            }
            set {
                if ((object.ReferenceEquals(this.PlcStateField, value) != true)) {
                    this.PlcStateField = value;
                    this.RaisePropertyChanged("PlcState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string UcStatus {
            get {
                return this.UcStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.UcStatusField, value) != true)) {
                    this.UcStatusField = value;
                    this.RaisePropertyChanged("UcStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public int NumberOfSignatures {
            get {
                return this.NumberOfSignaturesField;
            }
            set {
                if ((this.NumberOfSignaturesField.Equals(value) != true)) {
                    this.NumberOfSignaturesField = value;
                    this.RaisePropertyChanged("NumberOfSignatures");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string EventsDisabled {
            get {
                return this.EventsDisabledField;
            }
            set {
                if ((object.ReferenceEquals(this.EventsDisabledField, value) != true)) {
                    this.EventsDisabledField = value;
                    this.RaisePropertyChanged("EventsDisabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public int NbForcedBits {
            get {
                return this.NbForcedBitsField;
            }
            set {
                if ((this.NbForcedBitsField.Equals(value) != true)) {
                    this.NbForcedBitsField = value;
                    this.RaisePropertyChanged("NbForcedBits");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string HotStandbyStatus {
            get {
                return this.HotStandbyStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.HotStandbyStatusField, value) != true)) {
                    this.HotStandbyStatusField = value;
                    this.RaisePropertyChanged("HotStandbyStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string SpecificSafetyUcStatus {
            get {
                return this.SpecificSafetyUcStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.SpecificSafetyUcStatusField, value) != true)) {
                    this.SpecificSafetyUcStatusField = value;
                    this.RaisePropertyChanged("SpecificSafetyUcStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string SpecificSDCardUcStatus {
            get {
                return this.SpecificSDCardUcStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.SpecificSDCardUcStatusField, value) != true)) {
                    this.SpecificSDCardUcStatusField = value;
                    this.RaisePropertyChanged("SpecificSDCardUcStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string ExtendedUcStatus {
            get {
                return this.ExtendedUcStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.ExtendedUcStatusField, value) != true)) {
                    this.ExtendedUcStatusField = value;
                    this.RaisePropertyChanged("ExtendedUcStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public int NumberOfTasks {
            get {
                return this.NumberOfTasksField;
            }
            set {
                if ((this.NumberOfTasksField.Equals(value) != true)) {
                    this.NumberOfTasksField = value;
                    this.RaisePropertyChanged("NumberOfTasks");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public System.Collections.ObjectModel.ObservableCollection<Signature> Signatures {
            get {
                return this.SignaturesField;
            }
            set {
                if ((object.ReferenceEquals(this.SignaturesField, value) != true)) {
                    this.SignaturesField = value;
                    this.RaisePropertyChanged("Signatures");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="Signature", Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class Signature : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string ValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.ValueField, value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="AppliInfos", Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class AppliInfos : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ProductVersion VersionOfCreatingProductField;
        
        private ProductVersion VersionOfModificatingProductField;
        
        private AppliDate CreateDateField;
        
        private AppliDate ModifDateField;
        
        private string UsrVersionField;
        
        private string NameAppliField;
        
        private AppliFlags AppliFlagsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ProductVersion VersionOfCreatingProduct {
            get {
                return this.VersionOfCreatingProductField;
            }
            set {
                if ((object.ReferenceEquals(this.VersionOfCreatingProductField, value) != true)) {
                    this.VersionOfCreatingProductField = value;
                    this.RaisePropertyChanged("VersionOfCreatingProduct");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public ProductVersion VersionOfModificatingProduct {
            get {
                return this.VersionOfModificatingProductField;
            }
            set {
                if ((object.ReferenceEquals(this.VersionOfModificatingProductField, value) != true)) {
                    this.VersionOfModificatingProductField = value;
                    this.RaisePropertyChanged("VersionOfModificatingProduct");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public AppliDate CreateDate {
            get {
                return this.CreateDateField;
            }
            set {
                if ((object.ReferenceEquals(this.CreateDateField, value) != true)) {
                    this.CreateDateField = value;
                    this.RaisePropertyChanged("CreateDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public AppliDate ModifDate {
            get {
                return this.ModifDateField;
            }
            set {
                if ((object.ReferenceEquals(this.ModifDateField, value) != true)) {
                    this.ModifDateField = value;
                    this.RaisePropertyChanged("ModifDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string UsrVersion {
            get {
                return this.UsrVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.UsrVersionField, value) != true)) {
                    this.UsrVersionField = value;
                    this.RaisePropertyChanged("UsrVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string NameAppli {
            get {
                return this.NameAppliField;
            }
            set {
                if ((object.ReferenceEquals(this.NameAppliField, value) != true)) {
                    this.NameAppliField = value;
                    this.RaisePropertyChanged("NameAppli");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public AppliFlags AppliFlags {
            get {
                return this.AppliFlagsField;
            }
            set {
                if ((object.ReferenceEquals(this.AppliFlagsField, value) != true)) {
                    this.AppliFlagsField = value;
                    this.RaisePropertyChanged("AppliFlags");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductVersion", Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class ProductVersion : object, System.ComponentModel.INotifyPropertyChanged {
        
        private byte ucPIDField;
        
        private byte ucLaunchField;
        
        private byte ucMajorField;
        
        private byte ucMinorField;
        
        private uint uiBuildField;
        
        private byte ucPatchField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public byte ucPID {
            get {
                return this.ucPIDField;
            }
            set {
                if ((this.ucPIDField.Equals(value) != true)) {
                    this.ucPIDField = value;
                    this.RaisePropertyChanged("ucPID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public byte ucLaunch {
            get {
                return this.ucLaunchField;
            }
            set {
                if ((this.ucLaunchField.Equals(value) != true)) {
                    this.ucLaunchField = value;
                    this.RaisePropertyChanged("ucLaunch");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public byte ucMajor {
            get {
                return this.ucMajorField;
            }
            set {
                if ((this.ucMajorField.Equals(value) != true)) {
                    this.ucMajorField = value;
                    this.RaisePropertyChanged("ucMajor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public byte ucMinor {
            get {
                return this.ucMinorField;
            }
            set {
                if ((this.ucMinorField.Equals(value) != true)) {
                    this.ucMinorField = value;
                    this.RaisePropertyChanged("ucMinor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public uint uiBuild {
            get {
                return this.uiBuildField;
            }
            set {
                if ((this.uiBuildField.Equals(value) != true)) {
                    this.uiBuildField = value;
                    this.RaisePropertyChanged("uiBuild");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public byte ucPatch {
            get {
                return this.ucPatchField;
            }
            set {
                if ((this.ucPatchField.Equals(value) != true)) {
                    this.ucPatchField = value;
                    this.RaisePropertyChanged("ucPatch");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="AppliDate", Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class AppliDate : object, System.ComponentModel.INotifyPropertyChanged {
        
        private byte ucWeekDayField;
        
        private byte ucSecField;
        
        private byte ucMinField;
        
        private byte ucHourField;
        
        private byte ucDayField;
        
        private byte ucMonthField;
        
        private ushort usYearField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public byte ucWeekDay {
            get {
                return this.ucWeekDayField;
            }
            set {
                if ((this.ucWeekDayField.Equals(value) != true)) {
                    this.ucWeekDayField = value;
                    this.RaisePropertyChanged("ucWeekDay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public byte ucSec {
            get {
                return this.ucSecField;
            }
            set {
                if ((this.ucSecField.Equals(value) != true)) {
                    this.ucSecField = value;
                    this.RaisePropertyChanged("ucSec");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public byte ucMin {
            get {
                return this.ucMinField;
            }
            set {
                if ((this.ucMinField.Equals(value) != true)) {
                    this.ucMinField = value;
                    this.RaisePropertyChanged("ucMin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public byte ucHour {
            get {
                return this.ucHourField;
            }
            set {
                if ((this.ucHourField.Equals(value) != true)) {
                    this.ucHourField = value;
                    this.RaisePropertyChanged("ucHour");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public byte ucDay {
            get {
                return this.ucDayField;
            }
            set {
                if ((this.ucDayField.Equals(value) != true)) {
                    this.ucDayField = value;
                    this.RaisePropertyChanged("ucDay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public byte ucMonth {
            get {
                return this.ucMonthField;
            }
            set {
                if ((this.ucMonthField.Equals(value) != true)) {
                    this.ucMonthField = value;
                    this.RaisePropertyChanged("ucMonth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public ushort usYear {
            get {
                return this.usYearField;
            }
            set {
                if ((this.usYearField.Equals(value) != true)) {
                    this.usYearField = value;
                    this.RaisePropertyChanged("usYear");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="AppliFlags", Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class AppliFlags : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool AutoRunField;
        
        private bool RazMWField;
        
        private bool ApplicationUploadField;
        
        private bool SectionProtectedField;
        
        private bool DiagnosticField;
        
        private bool ColdStartOnlyField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public bool AutoRun {
            get {
                return this.AutoRunField;
            }
            set {
                if ((this.AutoRunField.Equals(value) != true)) {
                    this.AutoRunField = value;
                    this.RaisePropertyChanged("AutoRun");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public bool RazMW {
            get {
                return this.RazMWField;
            }
            set {
                if ((this.RazMWField.Equals(value) != true)) {
                    this.RazMWField = value;
                    this.RaisePropertyChanged("RazMW");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public bool ApplicationUpload {
            get {
                return this.ApplicationUploadField;
            }
            set {
                if ((this.ApplicationUploadField.Equals(value) != true)) {
                    this.ApplicationUploadField = value;
                    this.RaisePropertyChanged("ApplicationUpload");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public bool SectionProtected {
            get {
                return this.SectionProtectedField;
            }
            set {
                if ((this.SectionProtectedField.Equals(value) != true)) {
                    this.SectionProtectedField = value;
                    this.RaisePropertyChanged("SectionProtected");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool Diagnostic {
            get {
                return this.DiagnosticField;
            }
            set {
                if ((this.DiagnosticField.Equals(value) != true)) {
                    this.DiagnosticField = value;
                    this.RaisePropertyChanged("Diagnostic");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public bool ColdStartOnly {
            get {
                return this.ColdStartOnlyField;
            }
            set {
                if ((this.ColdStartOnlyField.Equals(value) != true)) {
                    this.ColdStartOnlyField = value;
                    this.RaisePropertyChanged("ColdStartOnly");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="PlcInfo", Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class PlcInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string CommercialPatchField;
        
        private string CommercialVersionField;
        
        private string ComRefNameField;
        
        private string CrashCodeField;
        
        private string HardwareIdField;
        
        private string InternalFirmwareVersionField;
        
        private string PlcIdentificationField;
        
        private string PlcModelField;
        
        private string ProductRangeField;
        
        private string ReservedForFutureField;
        
        private int NumberOfMemoryBanksField;
        
        private System.Collections.ObjectModel.ObservableCollection<MemoryBank> MemoryBanksField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string CommercialPatch {
            get {
                return this.CommercialPatchField;
            }
            set {
                if ((object.ReferenceEquals(this.CommercialPatchField, value) != true)) {
                    this.CommercialPatchField = value;
                    this.RaisePropertyChanged("CommercialPatch");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string CommercialVersion {
            get {
                return this.CommercialVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.CommercialVersionField, value) != true)) {
                    this.CommercialVersionField = value;
                    this.RaisePropertyChanged("CommercialVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string ComRefName {
            get {
                return this.ComRefNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ComRefNameField, value) != true)) {
                    this.ComRefNameField = value;
                    this.RaisePropertyChanged("ComRefName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string CrashCode {
            get {
                return this.CrashCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CrashCodeField, value) != true)) {
                    this.CrashCodeField = value;
                    this.RaisePropertyChanged("CrashCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string HardwareId {
            get {
                return this.HardwareIdField;
            }
            set {
                if ((object.ReferenceEquals(this.HardwareIdField, value) != true)) {
                    this.HardwareIdField = value;
                    this.RaisePropertyChanged("HardwareId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string InternalFirmwareVersion {
            get {
                return this.InternalFirmwareVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.InternalFirmwareVersionField, value) != true)) {
                    this.InternalFirmwareVersionField = value;
                    this.RaisePropertyChanged("InternalFirmwareVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string PlcIdentification {
            get {
                return this.PlcIdentificationField;
            }
            set {
                if ((object.ReferenceEquals(this.PlcIdentificationField, value) != true)) {
                    this.PlcIdentificationField = value;
                    this.RaisePropertyChanged("PlcIdentification");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string PlcModel {
            get {
                return this.PlcModelField;
            }
            set {
                if ((object.ReferenceEquals(this.PlcModelField, value) != true)) {
                    this.PlcModelField = value;
                    this.RaisePropertyChanged("PlcModel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string ProductRange {
            get {
                return this.ProductRangeField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductRangeField, value) != true)) {
                    this.ProductRangeField = value;
                    this.RaisePropertyChanged("ProductRange");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string ReservedForFuture {
            get {
                return this.ReservedForFutureField;
            }
            set {
                if ((object.ReferenceEquals(this.ReservedForFutureField, value) != true)) {
                    this.ReservedForFutureField = value;
                    this.RaisePropertyChanged("ReservedForFuture");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public int NumberOfMemoryBanks {
            get {
                return this.NumberOfMemoryBanksField;
            }
            set {
                if ((this.NumberOfMemoryBanksField.Equals(value) != true)) {
                    this.NumberOfMemoryBanksField = value;
                    this.RaisePropertyChanged("NumberOfMemoryBanks");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public System.Collections.ObjectModel.ObservableCollection<MemoryBank> MemoryBanks {
            get {
                return this.MemoryBanksField;
            }
            set {
                if ((object.ReferenceEquals(this.MemoryBanksField, value) != true)) {
                    this.MemoryBanksField = value;
                    this.RaisePropertyChanged("MemoryBanks");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="MemoryBank", Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class MemoryBank : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint SizeField;
        
        private string StatusField;
        
        private string FolioField;
        
        private string TypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public uint Size {
            get {
                return this.SizeField;
            }
            set {
                if ((this.SizeField.Equals(value) != true)) {
                    this.SizeField = value;
                    this.RaisePropertyChanged("Size");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusField, value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Folio {
            get {
                return this.FolioField;
            }
            set {
                if ((object.ReferenceEquals(this.FolioField, value) != true)) {
                    this.FolioField = value;
                    this.RaisePropertyChanged("Folio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ModuleInfo", Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class ModuleInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool IsDeclaredField;
        
        private bool IsDetectedField;
        
        private ModuleInformation DeclaredModuleInformationField;
        
        private ModuleInformation DetectedModuleInformationField;
        
        private int NumbersOfSubmodulesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public bool IsDeclared {
            get {
                return this.IsDeclaredField;
            }
            set {
                if ((this.IsDeclaredField.Equals(value) != true)) {
                    this.IsDeclaredField = value;
                    this.RaisePropertyChanged("IsDeclared");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public bool IsDetected {
            get {
                return this.IsDetectedField;
            }
            set {
                if ((this.IsDetectedField.Equals(value) != true)) {
                    this.IsDetectedField = value;
                    this.RaisePropertyChanged("IsDetected");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public ModuleInformation DeclaredModuleInformation {
            get {
                return this.DeclaredModuleInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.DeclaredModuleInformationField, value) != true)) {
                    this.DeclaredModuleInformationField = value;
                    this.RaisePropertyChanged("DeclaredModuleInformation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public ModuleInformation DetectedModuleInformation {
            get {
                return this.DetectedModuleInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.DetectedModuleInformationField, value) != true)) {
                    this.DetectedModuleInformationField = value;
                    this.RaisePropertyChanged("DetectedModuleInformation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public int NumbersOfSubmodules {
            get {
                return this.NumbersOfSubmodulesField;
            }
            set {
                if ((this.NumbersOfSubmodulesField.Equals(value) != true)) {
                    this.NumbersOfSubmodulesField = value;
                    this.RaisePropertyChanged("NumbersOfSubmodules");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ModuleInformation", Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class ModuleInformation : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string ProductRangeField;
        
        private string ModuleIdField;
        
        private string ModelField;
        
        private string CommercialVersionField;
        
        private string PatchVersionField;
        
        private string LedsStateField;
        
        private string NameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ProductRange {
            get {
                return this.ProductRangeField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductRangeField, value) != true)) {
                    this.ProductRangeField = value;
                    this.RaisePropertyChanged("ProductRange");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string ModuleId {
            get {
                return this.ModuleIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ModuleIdField, value) != true)) {
                    this.ModuleIdField = value;
                    this.RaisePropertyChanged("ModuleId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Model {
            get {
                return this.ModelField;
            }
            set {
                if ((object.ReferenceEquals(this.ModelField, value) != true)) {
                    this.ModelField = value;
                    this.RaisePropertyChanged("Model");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string CommercialVersion {
            get {
                return this.CommercialVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.CommercialVersionField, value) != true)) {
                    this.CommercialVersionField = value;
                    this.RaisePropertyChanged("CommercialVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string PatchVersion {
            get {
                return this.PatchVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.PatchVersionField, value) != true)) {
                    this.PatchVersionField = value;
                    this.RaisePropertyChanged("PatchVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string LedsState {
            get {
                return this.LedsStateField;
            }
            set {
                if ((object.ReferenceEquals(this.LedsStateField, value) != true)) {
                    this.LedsStateField = value;
                    this.RaisePropertyChanged("LedsState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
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
    public partial class ReadBolRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadBol", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public ReadBolRequestBody Body;
        
        public ReadBolRequest() {
        }
        
        public ReadBolRequest(ReadBolRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class ReadBolRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Address;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Type;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public long ConfId;
        
        public ReadBolRequestBody() {
        }
        
        public ReadBolRequestBody(string Address, string Type, long ConfId) {
            this.Address = Address;
            this.Type = Type;
            this.ConfId = ConfId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadBolResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadBolResponse", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public ReadBolResponseBody Body;
        
        public ReadBolResponse() {
        }
        
        public ReadBolResponse(ReadBolResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class ReadBolResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ReadBolResult;
        
        public ReadBolResponseBody() {
        }
        
        public ReadBolResponseBody(string ReadBolResult) {
            this.ReadBolResult = ReadBolResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WriteBolRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WriteBol", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public WriteBolRequestBody Body;
        
        public WriteBolRequest() {
        }
        
        public WriteBolRequest(WriteBolRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class WriteBolRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Address;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Type;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public long ConfId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Value;
        
        public WriteBolRequestBody() {
        }
        
        public WriteBolRequestBody(string Address, string Type, long ConfId, string Value) {
            this.Address = Address;
            this.Type = Type;
            this.ConfId = ConfId;
            this.Value = Value;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class WriteBolResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WriteBolResponse", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public WriteBolResponseBody Body;
        
        public WriteBolResponse() {
        }
        
        public WriteBolResponse(WriteBolResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class WriteBolResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public bool WriteBolResult;
        
        public WriteBolResponseBody() {
        }
        
        public WriteBolResponseBody(bool WriteBolResult) {
            this.WriteBolResult = WriteBolResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadConsecutiveBolRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadConsecutiveBol", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public ReadConsecutiveBolRequestBody Body;
        
        public ReadConsecutiveBolRequest() {
        }
        
        public ReadConsecutiveBolRequest(ReadConsecutiveBolRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class ReadConsecutiveBolRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Address;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public long Repeat;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Type;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public long ConfId;
        
        public ReadConsecutiveBolRequestBody() {
        }
        
        public ReadConsecutiveBolRequestBody(string Address, long Repeat, string Type, long ConfId) {
            this.Address = Address;
            this.Repeat = Repeat;
            this.Type = Type;
            this.ConfId = ConfId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadConsecutiveBolResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadConsecutiveBolResponse", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public ReadConsecutiveBolResponseBody Body;
        
        public ReadConsecutiveBolResponse() {
        }
        
        public ReadConsecutiveBolResponse(ReadConsecutiveBolResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class ReadConsecutiveBolResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfString ReadConsecutiveBolResult;
        
        public ReadConsecutiveBolResponseBody() {
        }
        
        public ReadConsecutiveBolResponseBody(ArrayOfString ReadConsecutiveBolResult) {
            this.ReadConsecutiveBolResult = ReadConsecutiveBolResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadMultipleBolRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadMultipleBol", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public ReadMultipleBolRequestBody Body;
        
        public ReadMultipleBolRequest() {
        }
        
        public ReadMultipleBolRequest(ReadMultipleBolRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class ReadMultipleBolRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Collections.ObjectModel.ObservableCollection<Bol> BolList;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public long ConfId;
        
        public ReadMultipleBolRequestBody() {
        }
        
        public ReadMultipleBolRequestBody(System.Collections.ObjectModel.ObservableCollection<Bol> BolList, long ConfId) {
            this.BolList = BolList;
            this.ConfId = ConfId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadMultipleBolResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadMultipleBolResponse", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public ReadMultipleBolResponseBody Body;
        
        public ReadMultipleBolResponse() {
        }
        
        public ReadMultipleBolResponse(ReadMultipleBolResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class ReadMultipleBolResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfString ReadMultipleBolResult;
        
        public ReadMultipleBolResponseBody() {
        }
        
        public ReadMultipleBolResponseBody(ArrayOfString ReadMultipleBolResult) {
            this.ReadMultipleBolResult = ReadMultipleBolResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPlcStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPlcStatus", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public GetPlcStatusRequestBody Body;
        
        public GetPlcStatusRequest() {
        }
        
        public GetPlcStatusRequest(GetPlcStatusRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class GetPlcStatusRequestBody {
        
        public GetPlcStatusRequestBody() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPlcStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPlcStatusResponse", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public GetPlcStatusResponseBody Body;
        
        public GetPlcStatusResponse() {
        }
        
        public GetPlcStatusResponse(GetPlcStatusResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class GetPlcStatusResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public PlcStatus GetPlcStatusResult;
        
        public GetPlcStatusResponseBody() {
        }
        
        public GetPlcStatusResponseBody(PlcStatus GetPlcStatusResult) {
            this.GetPlcStatusResult = GetPlcStatusResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetVariablesInfosRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetVariablesInfos", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public GetVariablesInfosRequestBody Body;
        
        public GetVariablesInfosRequest() {
        }
        
        public GetVariablesInfosRequest(GetVariablesInfosRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class GetVariablesInfosRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfString VariablesList;
        
        public GetVariablesInfosRequestBody() {
        }
        
        public GetVariablesInfosRequestBody(ArrayOfString VariablesList) {
            this.VariablesList = VariablesList;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetVariablesInfosResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetVariablesInfosResponse", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public GetVariablesInfosResponseBody Body;
        
        public GetVariablesInfosResponse() {
        }
        
        public GetVariablesInfosResponse(GetVariablesInfosResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class GetVariablesInfosResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Collections.ObjectModel.ObservableCollection<VariableInfos> GetVariablesInfosResult;
        
        public GetVariablesInfosResponseBody() {
        }
        
        public GetVariablesInfosResponseBody(System.Collections.ObjectModel.ObservableCollection<VariableInfos> GetVariablesInfosResult) {
            this.GetVariablesInfosResult = GetVariablesInfosResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAppliInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAppliInfo", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public GetAppliInfoRequestBody Body;
        
        public GetAppliInfoRequest() {
        }
        
        public GetAppliInfoRequest(GetAppliInfoRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class GetAppliInfoRequestBody {
        
        public GetAppliInfoRequestBody() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAppliInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAppliInfoResponse", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public GetAppliInfoResponseBody Body;
        
        public GetAppliInfoResponse() {
        }
        
        public GetAppliInfoResponse(GetAppliInfoResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class GetAppliInfoResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public AppliInfos GetAppliInfoResult;
        
        public GetAppliInfoResponseBody() {
        }
        
        public GetAppliInfoResponseBody(AppliInfos GetAppliInfoResult) {
            this.GetAppliInfoResult = GetAppliInfoResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPlcInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPlcInfo", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public GetPlcInfoRequestBody Body;
        
        public GetPlcInfoRequest() {
        }
        
        public GetPlcInfoRequest(GetPlcInfoRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class GetPlcInfoRequestBody {
        
        public GetPlcInfoRequestBody() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPlcInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPlcInfoResponse", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public GetPlcInfoResponseBody Body;
        
        public GetPlcInfoResponse() {
        }
        
        public GetPlcInfoResponse(GetPlcInfoResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class GetPlcInfoResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public PlcInfo GetPlcInfoResult;
        
        public GetPlcInfoResponseBody() {
        }
        
        public GetPlcInfoResponseBody(PlcInfo GetPlcInfoResult) {
            this.GetPlcInfoResult = GetPlcInfoResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadBlockRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadBlock", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public ReadBlockRequestBody Body;
        
        public ReadBlockRequest() {
        }
        
        public ReadBlockRequest(ReadBlockRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class ReadBlockRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string IdBlock;
        
        public ReadBlockRequestBody() {
        }
        
        public ReadBlockRequestBody(string IdBlock) {
            this.IdBlock = IdBlock;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadBlockResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadBlockResponse", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public ReadBlockResponseBody Body;
        
        public ReadBlockResponse() {
        }
        
        public ReadBlockResponse(ReadBlockResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class ReadBlockResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] ReadBlockResult;
        
        public ReadBlockResponseBody() {
        }
        
        public ReadBlockResponseBody(byte[] ReadBlockResult) {
            this.ReadBlockResult = ReadBlockResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadModuleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadModule", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public ReadModuleRequestBody Body;
        
        public ReadModuleRequest() {
        }
        
        public ReadModuleRequest(ReadModuleRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class ReadModuleRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public ushort Bus;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public ushort Drop;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public ushort Rack;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public ushort Slot;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public ushort SubSlot;
        
        public ReadModuleRequestBody() {
        }
        
        public ReadModuleRequestBody(ushort Bus, ushort Drop, ushort Rack, ushort Slot, ushort SubSlot) {
            this.Bus = Bus;
            this.Drop = Drop;
            this.Rack = Rack;
            this.Slot = Slot;
            this.SubSlot = SubSlot;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReadModuleResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReadModuleResponse", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public ReadModuleResponseBody Body;
        
        public ReadModuleResponse() {
        }
        
        public ReadModuleResponse(ReadModuleResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class ReadModuleResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ModuleInfo ReadModuleResult;
        
        public ReadModuleResponseBody() {
        }
        
        public ReadModuleResponseBody(ModuleInfo ReadModuleResult) {
            this.ReadModuleResult = ReadModuleResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RB_IOExChangeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RB_IOExChange", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public RB_IOExChangeRequestBody Body;
        
        public RB_IOExChangeRequest() {
        }
        
        public RB_IOExChangeRequest(RB_IOExChangeRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class RB_IOExChangeRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public ushort Bus;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public ushort Drop;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public ushort Rack;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public ushort Slot;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public long StartingChannel;
        
        public RB_IOExChangeRequestBody() {
        }
        
        public RB_IOExChangeRequestBody(ushort Bus, ushort Drop, ushort Rack, ushort Slot, long StartingChannel) {
            this.Bus = Bus;
            this.Drop = Drop;
            this.Rack = Rack;
            this.Slot = Slot;
            this.StartingChannel = StartingChannel;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RB_IOExChangeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RB_IOExChangeResponse", Namespace="http://www.plcvendor.example/ws/Umas/", Order=0)]
        public RB_IOExChangeResponseBody Body;
        
        public RB_IOExChangeResponse() {
        }
        
        public RB_IOExChangeResponse(RB_IOExChangeResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.plcvendor.example/ws/Umas/")]
    public partial class RB_IOExChangeResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string RB_IOExChangeResult;
        
        public RB_IOExChangeResponseBody() {
        }
        
        public RB_IOExChangeResponseBody(string RB_IOExChangeResult) {
            this.RB_IOExChangeResult = RB_IOExChangeResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ReadBolCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ReadBolCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class WriteBolCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public WriteBolCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class WriteCmdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public WriteCmdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class ReadConsecutiveBolCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ReadConsecutiveBolCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ArrayOfString Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ArrayOfString)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ReadMultipleBolCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ReadMultipleBolCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ArrayOfString Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ArrayOfString)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetPlcStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetPlcStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public PlcStatus Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((PlcStatus)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetVariablesInfosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetVariablesInfosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Collections.ObjectModel.ObservableCollection<VariableInfos> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Collections.ObjectModel.ObservableCollection<VariableInfos>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetAppliInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetAppliInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public AppliInfos Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((AppliInfos)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetPlcInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetPlcInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public PlcInfo Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((PlcInfo)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ReadBlockCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ReadBlockCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public byte[] Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetConfIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetConfIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public long Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((long)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ReadModuleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ReadModuleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ModuleInfo Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ModuleInfo)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class IOExchangeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public IOExchangeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class RB_IOExChangeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public RB_IOExChangeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
