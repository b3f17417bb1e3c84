namespace LANBEREL.InfoServiceProxy.MsgService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaxDepartment", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model")]
    [System.SerializableAttribute()]
    public partial class TaxDepartment : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LANBEREL.InfoServiceProxy.MsgService.Manager[] ManagersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long EndPointIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TaxCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RegionCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long ParticipantIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LANBEREL.InfoServiceProxy.MsgService.Binary VersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DeletedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool BlockedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> ProxyTaxDepartmentIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServerVersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> LastAccessDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid RecIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IncomingFolderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OutgoingFolderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<short> TimeZoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<byte> PackageVersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> FlagsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CERepTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TestedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PFR_AddCertOnPackageIncomingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RegAllowedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DoNotCheckNotificationsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RegPensionFolderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LANBEREL.InfoServiceProxy.MsgService.TaxRegistrationItem[] TaxRegistrationItemsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LANBEREL.InfoServiceProxy.MsgService.Abonent_TaxDepartment[] Abonent_TaxDepartmentsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LANBEREL.InfoServiceProxy.MsgService.TaxDepartment[] RealTaxDepartmentsField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LANBEREL.InfoServiceProxy.MsgService.Manager[] Managers {
            get {
                return this.ManagersField;
            }
            set {
                if ((object.ReferenceEquals(this.ManagersField, value) != true)) {
                    this.ManagersField = value;
                    this.RaisePropertyChanged("Managers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public long ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public long EndPointID {
            get {
                return this.EndPointIDField;
            }
            set {
                if ((this.EndPointIDField.Equals(value) != true)) {
                    this.EndPointIDField = value;
                    this.RaisePropertyChanged("EndPointID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string TaxCode {
            get {
                return this.TaxCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.TaxCodeField, value) != true)) {
                    this.TaxCodeField = value;
                    this.RaisePropertyChanged("TaxCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int RegionCode {
            get {
                return this.RegionCodeField;
            }
            set {
                if ((this.RegionCodeField.Equals(value) != true)) {
                    this.RegionCodeField = value;
                    this.RaisePropertyChanged("RegionCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public long ParticipantID {
            get {
                return this.ParticipantIDField;
            }
            set {
                if ((this.ParticipantIDField.Equals(value) != true)) {
                    this.ParticipantIDField = value;
                    this.RaisePropertyChanged("ParticipantID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public LANBEREL.InfoServiceProxy.MsgService.Binary Version {
            get {
                return this.VersionField;
            }
            set {
                if ((object.ReferenceEquals(this.VersionField, value) != true)) {
                    this.VersionField = value;
                    this.RaisePropertyChanged("Version");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool Deleted {
            get {
                return this.DeletedField;
            }
            set {
                if ((this.DeletedField.Equals(value) != true)) {
                    this.DeletedField = value;
                    this.RaisePropertyChanged("Deleted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public bool Blocked {
            get {
                return this.BlockedField;
            }
            set {
                if ((this.BlockedField.Equals(value) != true)) {
                    this.BlockedField = value;
                    this.RaisePropertyChanged("Blocked");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.Nullable<long> ProxyTaxDepartmentID {
            get {
                return this.ProxyTaxDepartmentIDField;
            }
            set {
                if ((this.ProxyTaxDepartmentIDField.Equals(value) != true)) {
                    this.ProxyTaxDepartmentIDField = value;
                    this.RaisePropertyChanged("ProxyTaxDepartmentID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string ServerVersion {
            get {
                return this.ServerVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.ServerVersionField, value) != true)) {
                    this.ServerVersionField = value;
                    this.RaisePropertyChanged("ServerVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.Nullable<System.DateTime> LastAccessDateTime {
            get {
                return this.LastAccessDateTimeField;
            }
            set {
                if ((this.LastAccessDateTimeField.Equals(value) != true)) {
                    this.LastAccessDateTimeField = value;
                    this.RaisePropertyChanged("LastAccessDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public System.Guid RecID {
            get {
                return this.RecIDField;
            }
            set {
                if ((this.RecIDField.Equals(value) != true)) {
                    this.RecIDField = value;
                    this.RaisePropertyChanged("RecID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string IncomingFolder {
            get {
                return this.IncomingFolderField;
            }
            set {
                if ((object.ReferenceEquals(this.IncomingFolderField, value) != true)) {
                    this.IncomingFolderField = value;
                    this.RaisePropertyChanged("IncomingFolder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string OutgoingFolder {
            get {
                return this.OutgoingFolderField;
            }
            set {
                if ((object.ReferenceEquals(this.OutgoingFolderField, value) != true)) {
                    this.OutgoingFolderField = value;
                    this.RaisePropertyChanged("OutgoingFolder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public System.Nullable<short> TimeZone {
            get {
                return this.TimeZoneField;
            }
            set {
                if ((this.TimeZoneField.Equals(value) != true)) {
                    this.TimeZoneField = value;
                    this.RaisePropertyChanged("TimeZone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public System.Nullable<byte> PackageVersion {
            get {
                return this.PackageVersionField;
            }
            set {
                if ((this.PackageVersionField.Equals(value) != true)) {
                    this.PackageVersionField = value;
                    this.RaisePropertyChanged("PackageVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public System.Nullable<int> Flags {
            get {
                return this.FlagsField;
            }
            set {
                if ((this.FlagsField.Equals(value) != true)) {
                    this.FlagsField = value;
                    this.RaisePropertyChanged("Flags");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public int CERepType {
            get {
                return this.CERepTypeField;
            }
            set {
                if ((this.CERepTypeField.Equals(value) != true)) {
                    this.CERepTypeField = value;
                    this.RaisePropertyChanged("CERepType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public bool Tested {
            get {
                return this.TestedField;
            }
            set {
                if ((this.TestedField.Equals(value) != true)) {
                    this.TestedField = value;
                    this.RaisePropertyChanged("Tested");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public bool PFR_AddCertOnPackageIncoming {
            get {
                return this.PFR_AddCertOnPackageIncomingField;
            }
            set {
                if ((this.PFR_AddCertOnPackageIncomingField.Equals(value) != true)) {
                    this.PFR_AddCertOnPackageIncomingField = value;
                    this.RaisePropertyChanged("PFR_AddCertOnPackageIncoming");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public bool RegAllowed {
            get {
                return this.RegAllowedField;
            }
            set {
                if ((this.RegAllowedField.Equals(value) != true)) {
                    this.RegAllowedField = value;
                    this.RaisePropertyChanged("RegAllowed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public bool DoNotCheckNotifications {
            get {
                return this.DoNotCheckNotificationsField;
            }
            set {
                if ((this.DoNotCheckNotificationsField.Equals(value) != true)) {
                    this.DoNotCheckNotificationsField = value;
                    this.RaisePropertyChanged("DoNotCheckNotifications");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string RegPensionFolder {
            get {
                return this.RegPensionFolderField;
            }
            set {
                if ((object.ReferenceEquals(this.RegPensionFolderField, value) != true)) {
                    this.RegPensionFolderField = value;
                    this.RaisePropertyChanged("RegPensionFolder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public LANBEREL.InfoServiceProxy.MsgService.TaxRegistrationItem[] TaxRegistrationItems {
            get {
                return this.TaxRegistrationItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.TaxRegistrationItemsField, value) != true)) {
                    this.TaxRegistrationItemsField = value;
                    this.RaisePropertyChanged("TaxRegistrationItems");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public LANBEREL.InfoServiceProxy.MsgService.Abonent_TaxDepartment[] Abonent_TaxDepartments {
            get {
                return this.Abonent_TaxDepartmentsField;
            }
            set {
                if ((object.ReferenceEquals(this.Abonent_TaxDepartmentsField, value) != true)) {
                    this.Abonent_TaxDepartmentsField = value;
                    this.RaisePropertyChanged("Abonent_TaxDepartments");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public LANBEREL.InfoServiceProxy.MsgService.TaxDepartment[] RealTaxDepartments {
            get {
                return this.RealTaxDepartmentsField;
            }
            set {
                if ((object.ReferenceEquals(this.RealTaxDepartmentsField, value) != true)) {
                    this.RealTaxDepartmentsField = value;
                    this.RaisePropertyChanged("RealTaxDepartments");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Abonent", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model")]
    [System.SerializableAttribute()]
    public partial class Abonent : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LANBEREL.InfoServiceProxy.MsgService.Manager[] ManagersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long EndPointIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string INNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long ParticipantIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LANBEREL.InfoServiceProxy.MsgService.Binary VersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DeletedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool BlockedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BIKField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid RecIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RegNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ActivationPeriodStartField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ActivationPeriodEndField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> OrganizationIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CERepTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> OwnerUserIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte ClientTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientVersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> RelatedAbonentIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TestedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> CreationDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SendingWithoutConfirmByPFRField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OKPOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MainKppField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OgrnField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MainTaxCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> EDOConnectDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirstNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MiddleNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LastNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> AddressRFIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsMainAbonentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LANBEREL.InfoServiceProxy.MsgService.Abonent_TaxDepartment[] Abonent_TaxDepartmentsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LANBEREL.InfoServiceProxy.MsgService.IRUCRegistration[] IRUCRegistrationsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LANBEREL.InfoServiceProxy.MsgService.SMSPhone[] SMSPhonesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LANBEREL.InfoServiceProxy.MsgService.AbonentEmail[] AbonentEmailsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LANBEREL.InfoServiceProxy.MsgService.Abonent[] AbonentsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LANBEREL.InfoServiceProxy.MsgService.DocumentExchange[] DocumentExchangesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LANBEREL.InfoServiceProxy.MsgService.IRUDRegistration[] IRUDRegistrationsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LANBEREL.InfoServiceProxy.MsgService.EDO_Invation[] EDO_InvationsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LANBEREL.InfoServiceProxy.MsgService.IONRegistration[] IONRegistrationsField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LANBEREL.InfoServiceProxy.MsgService.Manager[] Managers {
            get {
                return this.ManagersField;
            }
            set {
                if ((object.ReferenceEquals(this.ManagersField, value) != true)) {
                    this.ManagersField = value;
                    this.RaisePropertyChanged("Managers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public long ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public long EndPointID {
            get {
                return this.EndPointIDField;
            }
            set {
                if ((this.EndPointIDField.Equals(value) != true)) {
                    this.EndPointIDField = value;
                    this.RaisePropertyChanged("EndPointID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string INN {
            get {
                return this.INNField;
            }
            set {
                if ((object.ReferenceEquals(this.INNField, value) != true)) {
                    this.INNField = value;
                    this.RaisePropertyChanged("INN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public long ParticipantID {
            get {
                return this.ParticipantIDField;
            }
            set {
                if ((this.ParticipantIDField.Equals(value) != true)) {
                    this.ParticipantIDField = value;
                    this.RaisePropertyChanged("ParticipantID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public LANBEREL.InfoServiceProxy.MsgService.Binary Version {
            get {
                return this.VersionField;
            }
            set {
                if ((object.ReferenceEquals(this.VersionField, value) != true)) {
                    this.VersionField = value;
                    this.RaisePropertyChanged("Version");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool Deleted {
            get {
                return this.DeletedField;
            }
            set {
                if ((this.DeletedField.Equals(value) != true)) {
                    this.DeletedField = value;
                    this.RaisePropertyChanged("Deleted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool Blocked {
            get {
                return this.BlockedField;
            }
            set {
                if ((this.BlockedField.Equals(value) != true)) {
                    this.BlockedField = value;
                    this.RaisePropertyChanged("Blocked");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string BIK {
            get {
                return this.BIKField;
            }
            set {
                if ((object.ReferenceEquals(this.BIKField, value) != true)) {
                    this.BIKField = value;
                    this.RaisePropertyChanged("BIK");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.Guid RecID {
            get {
                return this.RecIDField;
            }
            set {
                if ((this.RecIDField.Equals(value) != true)) {
                    this.RecIDField = value;
                    this.RaisePropertyChanged("RecID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string RegNumber {
            get {
                return this.RegNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.RegNumberField, value) != true)) {
                    this.RegNumberField = value;
                    this.RaisePropertyChanged("RegNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.Nullable<System.DateTime> ActivationPeriodStart {
            get {
                return this.ActivationPeriodStartField;
            }
            set {
                if ((this.ActivationPeriodStartField.Equals(value) != true)) {
                    this.ActivationPeriodStartField = value;
                    this.RaisePropertyChanged("ActivationPeriodStart");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public System.Nullable<System.DateTime> ActivationPeriodEnd {
            get {
                return this.ActivationPeriodEndField;
            }
            set {
                if ((this.ActivationPeriodEndField.Equals(value) != true)) {
                    this.ActivationPeriodEndField = value;
                    this.RaisePropertyChanged("ActivationPeriodEnd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public System.Nullable<long> OrganizationID {
            get {
                return this.OrganizationIDField;
            }
            set {
                if ((this.OrganizationIDField.Equals(value) != true)) {
                    this.OrganizationIDField = value;
                    this.RaisePropertyChanged("OrganizationID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string Settings {
            get {
                return this.SettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.SettingsField, value) != true)) {
                    this.SettingsField = value;
                    this.RaisePropertyChanged("Settings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public int CERepType {
            get {
                return this.CERepTypeField;
            }
            set {
                if ((this.CERepTypeField.Equals(value) != true)) {
                    this.CERepTypeField = value;
                    this.RaisePropertyChanged("CERepType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public System.Nullable<long> OwnerUserID {
            get {
                return this.OwnerUserIDField;
            }
            set {
                if ((this.OwnerUserIDField.Equals(value) != true)) {
                    this.OwnerUserIDField = value;
                    this.RaisePropertyChanged("OwnerUserID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public byte ClientType {
            get {
                return this.ClientTypeField;
            }
            set {
                if ((this.ClientTypeField.Equals(value) != true)) {
                    this.ClientTypeField = value;
                    this.RaisePropertyChanged("ClientType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public string ClientVersion {
            get {
                return this.ClientVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientVersionField, value) != true)) {
                    this.ClientVersionField = value;
                    this.RaisePropertyChanged("ClientVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public System.Nullable<long> RelatedAbonentID {
            get {
                return this.RelatedAbonentIDField;
            }
            set {
                if ((this.RelatedAbonentIDField.Equals(value) != true)) {
                    this.RelatedAbonentIDField = value;
                    this.RaisePropertyChanged("RelatedAbonentID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public bool Tested {
            get {
                return this.TestedField;
            }
            set {
                if ((this.TestedField.Equals(value) != true)) {
                    this.TestedField = value;
                    this.RaisePropertyChanged("Tested");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public System.Nullable<System.DateTime> CreationDate {
            get {
                return this.CreationDateField;
            }
            set {
                if ((this.CreationDateField.Equals(value) != true)) {
                    this.CreationDateField = value;
                    this.RaisePropertyChanged("CreationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public bool SendingWithoutConfirmByPFR {
            get {
                return this.SendingWithoutConfirmByPFRField;
            }
            set {
                if ((this.SendingWithoutConfirmByPFRField.Equals(value) != true)) {
                    this.SendingWithoutConfirmByPFRField = value;
                    this.RaisePropertyChanged("SendingWithoutConfirmByPFR");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string OKPO {
            get {
                return this.OKPOField;
            }
            set {
                if ((object.ReferenceEquals(this.OKPOField, value) != true)) {
                    this.OKPOField = value;
                    this.RaisePropertyChanged("OKPO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public string MainKpp {
            get {
                return this.MainKppField;
            }
            set {
                if ((object.ReferenceEquals(this.MainKppField, value) != true)) {
                    this.MainKppField = value;
                    this.RaisePropertyChanged("MainKpp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public string Ogrn {
            get {
                return this.OgrnField;
            }
            set {
                if ((object.ReferenceEquals(this.OgrnField, value) != true)) {
                    this.OgrnField = value;
                    this.RaisePropertyChanged("Ogrn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public string MainTaxCode {
            get {
                return this.MainTaxCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.MainTaxCodeField, value) != true)) {
                    this.MainTaxCodeField = value;
                    this.RaisePropertyChanged("MainTaxCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public System.Nullable<System.DateTime> EDOConnectDate {
            get {
                return this.EDOConnectDateField;
            }
            set {
                if ((this.EDOConnectDateField.Equals(value) != true)) {
                    this.EDOConnectDateField = value;
                    this.RaisePropertyChanged("EDOConnectDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FirstNameField, value) != true)) {
                    this.FirstNameField = value;
                    this.RaisePropertyChanged("FirstName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public string MiddleName {
            get {
                return this.MiddleNameField;
            }
            set {
                if ((object.ReferenceEquals(this.MiddleNameField, value) != true)) {
                    this.MiddleNameField = value;
                    this.RaisePropertyChanged("MiddleName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LastNameField, value) != true)) {
                    this.LastNameField = value;
                    this.RaisePropertyChanged("LastName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public System.Nullable<long> AddressRFID {
            get {
                return this.AddressRFIDField;
            }
            set {
                if ((this.AddressRFIDField.Equals(value) != true)) {
                    this.AddressRFIDField = value;
                    this.RaisePropertyChanged("AddressRFID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public bool IsMainAbonent {
            get {
                return this.IsMainAbonentField;
            }
            set {
                if ((this.IsMainAbonentField.Equals(value) != true)) {
                    this.IsMainAbonentField = value;
                    this.RaisePropertyChanged("IsMainAbonent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=34)]
        public LANBEREL.InfoServiceProxy.MsgService.Abonent_TaxDepartment[] Abonent_TaxDepartments {
            get {
                return this.Abonent_TaxDepartmentsField;
            }
            set {
                if ((object.ReferenceEquals(this.Abonent_TaxDepartmentsField, value) != true)) {
                    this.Abonent_TaxDepartmentsField = value;
                    this.RaisePropertyChanged("Abonent_TaxDepartments");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=35)]
        public LANBEREL.InfoServiceProxy.MsgService.IRUCRegistration[] IRUCRegistrations {
            get {
                return this.IRUCRegistrationsField;
            }
            set {
                if ((object.ReferenceEquals(this.IRUCRegistrationsField, value) != true)) {
                    this.IRUCRegistrationsField = value;
                    this.RaisePropertyChanged("IRUCRegistrations");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=36)]
        public LANBEREL.InfoServiceProxy.MsgService.SMSPhone[] SMSPhones {
            get {
                return this.SMSPhonesField;
            }
            set {
                if ((object.ReferenceEquals(this.SMSPhonesField, value) != true)) {
                    this.SMSPhonesField = value;
                    this.RaisePropertyChanged("SMSPhones");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=37)]
        public LANBEREL.InfoServiceProxy.MsgService.AbonentEmail[] AbonentEmails {
            get {
                return this.AbonentEmailsField;
            }
            set {
                if ((object.ReferenceEquals(this.AbonentEmailsField, value) != true)) {
                    this.AbonentEmailsField = value;
                    this.RaisePropertyChanged("AbonentEmails");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=38)]
        public LANBEREL.InfoServiceProxy.MsgService.Abonent[] Abonents {
            get {
                return this.AbonentsField;
            }
            set {
                if ((object.ReferenceEquals(this.AbonentsField, value) != true)) {
                    this.AbonentsField = value;
                    this.RaisePropertyChanged("Abonents");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=39)]
        public LANBEREL.InfoServiceProxy.MsgService.DocumentExchange[] DocumentExchanges {
            get {
                return this.DocumentExchangesField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentExchangesField, value) != true)) {
                    this.DocumentExchangesField = value;
                    this.RaisePropertyChanged("DocumentExchanges");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=40)]
        public LANBEREL.InfoServiceProxy.MsgService.IRUDRegistration[] IRUDRegistrations {
            get {
                return this.IRUDRegistrationsField;
            }
            set {
                if ((object.ReferenceEquals(this.IRUDRegistrationsField, value) != true)) {
                    this.IRUDRegistrationsField = value;
                    this.RaisePropertyChanged("IRUDRegistrations");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=41)]
        public LANBEREL.InfoServiceProxy.MsgService.EDO_Invation[] EDO_Invations {
            get {
                return this.EDO_InvationsField;
            }
            set {
                if ((object.ReferenceEquals(this.EDO_InvationsField, value) != true)) {
                    this.EDO_InvationsField = value;
                    this.RaisePropertyChanged("EDO_Invations");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=42)]
        public LANBEREL.InfoServiceProxy.MsgService.IONRegistration[] IONRegistrations {
            get {
                return this.IONRegistrationsField;
            }
            set {
                if ((object.ReferenceEquals(this.IONRegistrationsField, value) != true)) {
                    this.IONRegistrationsField = value;
                    this.RaisePropertyChanged("IONRegistrations");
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
}
