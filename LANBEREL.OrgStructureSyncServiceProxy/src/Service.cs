using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService {
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="AddressDto", Namespace="http://schemas.datacontract.org/2004/07/FESync.OrgStructure.LogicLayer.DTO")]
    [SerializableAttribute()]
    public class AddressDto : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalFieldAttribute()]
        private LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.AddressType AddressTypeField;
        
        [OptionalFieldAttribute()]
        private string ApartmentField;
        
        [OptionalFieldAttribute()]
        private string CityField;
        
        [OptionalFieldAttribute()]
        private string CountryField;
        
        [OptionalFieldAttribute()]
        private string DistrictField;
        
        [OptionalFieldAttribute()]
        private string ForeignAddressField;
        
        [OptionalFieldAttribute()]
        private string HouseField;
        
        [OptionalFieldAttribute()]
        private string HousingField;
        
        [OptionalFieldAttribute()]
        private string InhabitedLocalityField;
        
        [OptionalFieldAttribute()]
        private string KladrCodeField;
        
        [OptionalFieldAttribute()]
        private string PostcodeField;
        
        [OptionalFieldAttribute()]
        private string RegionField;
        
        [OptionalFieldAttribute()]
        private string StreetField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.AddressType AddressType {
            get {
                return this.AddressTypeField;
            }
            set {
                if ((this.AddressTypeField.Equals(value) != true)) {
                    this.AddressTypeField = value;
                    this.RaisePropertyChanged("AddressType");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string Apartment {
            get {
                return this.ApartmentField;
            }
            set {
                if ((object.ReferenceEquals(this.ApartmentField, value) != true)) {
                    this.ApartmentField = value;
                    this.RaisePropertyChanged("Apartment");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string City {
            get {
                return this.CityField;
            }
            set {
                if ((object.ReferenceEquals(this.CityField, value) != true)) {
                    this.CityField = value;
                    this.RaisePropertyChanged("City");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string Country {
            get {
                return this.CountryField;
            }
            set {
                if ((object.ReferenceEquals(this.CountryField, value) != true)) {
                    this.CountryField = value;
                    this.RaisePropertyChanged("Country");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string District {
            get {
                return this.DistrictField;
            }
            set {
                if ((object.ReferenceEquals(this.DistrictField, value) != true)) {
                    this.DistrictField = value;
                    this.RaisePropertyChanged("District");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string ForeignAddress {
            get {
                return this.ForeignAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.ForeignAddressField, value) != true)) {
                    this.ForeignAddressField = value;
                    this.RaisePropertyChanged("ForeignAddress");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string House {
            get {
                return this.HouseField;
            }
            set {
                if ((object.ReferenceEquals(this.HouseField, value) != true)) {
                    this.HouseField = value;
                    this.RaisePropertyChanged("House");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string Housing {
            get {
                return this.HousingField;
            }
            set {
                if ((object.ReferenceEquals(this.HousingField, value) != true)) {
                    this.HousingField = value;
                    this.RaisePropertyChanged("Housing");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string InhabitedLocality {
            get {
                return this.InhabitedLocalityField;
            }
            set {
                if ((object.ReferenceEquals(this.InhabitedLocalityField, value) != true)) {
                    this.InhabitedLocalityField = value;
                    this.RaisePropertyChanged("InhabitedLocality");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string KladrCode {
            get {
                return this.KladrCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.KladrCodeField, value) != true)) {
                    this.KladrCodeField = value;
                    this.RaisePropertyChanged("KladrCode");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string Postcode {
            get {
                return this.PostcodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PostcodeField, value) != true)) {
                    this.PostcodeField = value;
                    this.RaisePropertyChanged("Postcode");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string Region {
            get {
                return this.RegionField;
            }
            set {
                if ((object.ReferenceEquals(this.RegionField, value) != true)) {
                    this.RegionField = value;
                    this.RaisePropertyChanged("Region");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string Street {
            get {
                return this.StreetField;
            }
            set {
                if ((object.ReferenceEquals(this.StreetField, value) != true)) {
                    this.StreetField = value;
                    this.RaisePropertyChanged("Street");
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
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="IdentityDocumentDto", Namespace="http://schemas.datacontract.org/2004/07/FESync.OrgStructure.LogicLayer.DTO")]
    [SerializableAttribute()]
    public class IdentityDocumentDto : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalFieldAttribute()]
        private string DocumentTypeField;
        
        [OptionalFieldAttribute()]
        private string GivenOutCodeField;
        
        [OptionalFieldAttribute()]
        private string GivenOutDepartmentNameField;
        
        [OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ReceiptDateField;
        
        [OptionalFieldAttribute()]
        private string SerialNumberField;
        
        [OptionalFieldAttribute()]
        private string SeriesPart1Field;
        
        [OptionalFieldAttribute()]
        private string SeriesPart2Field;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string DocumentType {
            get {
                return this.DocumentTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentTypeField, value) != true)) {
                    this.DocumentTypeField = value;
                    this.RaisePropertyChanged("DocumentType");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string GivenOutCode {
            get {
                return this.GivenOutCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.GivenOutCodeField, value) != true)) {
                    this.GivenOutCodeField = value;
                    this.RaisePropertyChanged("GivenOutCode");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string GivenOutDepartmentName {
            get {
                return this.GivenOutDepartmentNameField;
            }
            set {
                if ((object.ReferenceEquals(this.GivenOutDepartmentNameField, value) != true)) {
                    this.GivenOutDepartmentNameField = value;
                    this.RaisePropertyChanged("GivenOutDepartmentName");
                }
            }
        }
        
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> ReceiptDate {
            get {
                return this.ReceiptDateField;
            }
            set {
                if ((this.ReceiptDateField.Equals(value) != true)) {
                    this.ReceiptDateField = value;
                    this.RaisePropertyChanged("ReceiptDate");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.SerialNumberField, value) != true)) {
                    this.SerialNumberField = value;
                    this.RaisePropertyChanged("SerialNumber");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string SeriesPart1 {
            get {
                return this.SeriesPart1Field;
            }
            set {
                if ((object.ReferenceEquals(this.SeriesPart1Field, value) != true)) {
                    this.SeriesPart1Field = value;
                    this.RaisePropertyChanged("SeriesPart1");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string SeriesPart2 {
            get {
                return this.SeriesPart2Field;
            }
            set {
                if ((object.ReferenceEquals(this.SeriesPart2Field, value) != true)) {
                    this.SeriesPart2Field = value;
                    this.RaisePropertyChanged("SeriesPart2");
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

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class OrgStructureWcfSyncServiceClient : ClientBase<IOrgStructureWcfSyncService>, IOrgStructureWcfSyncService {
        
        public OrgStructureWcfSyncServiceClient() {
        }
        
        public OrgStructureWcfSyncServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public OrgStructureWcfSyncServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OrgStructureWcfSyncServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OrgStructureWcfSyncServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.AuthenticationData BeginAutheticate(byte[] abCertData) {
            return base.Channel.BeginAutheticate(abCertData);
        }
        
        public void EndAuthenticate(byte[] signature) {
            base.Channel.EndAuthenticate(signature);
        }
        
        public LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.CheckVersionResult CheckCriticalClientVersion(string versionString) {
            return base.Channel.CheckCriticalClientVersion(versionString);
        }
        
        public LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.DivisionDto[] GetExistingDivisions(string syncAccountIdentifier) {
            return base.Channel.GetExistingDivisions(syncAccountIdentifier);
        }
        
        public void SetDivisions(string syncAccountIdentifier, LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.DivisionDto[] divisions) {
            base.Channel.SetDivisions(syncAccountIdentifier, divisions);
        }
        
        public LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.PostDto[] GetExistingPosts(string syncAccountIdentifier) {
            return base.Channel.GetExistingPosts(syncAccountIdentifier);
        }
        
        public void SetPosts(string syncAccountIdentifier, LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.PostDto[] posts) {
            base.Channel.SetPosts(syncAccountIdentifier, posts);
        }
        
        public string[] GetExistingWorkersIdentifiers(string syncAccountIdentifier) {
            return base.Channel.GetExistingWorkersIdentifiers(syncAccountIdentifier);
        }
        
        public bool IsActualWorkerInfo(string syncAccountIdentifier, LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.WorkerDto worker) {
            return base.Channel.IsActualWorkerInfo(syncAccountIdentifier, worker);
        }
        
        public void SetWorkerInfo(string syncAccountIdentifier, LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.WorkerDto worker) {
            base.Channel.SetWorkerInfo(syncAccountIdentifier, worker);
        }
        
        public LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.WorkerDto GetWorkerInfo(string syncAccountIdentifier, string workerIdentifier) {
            return base.Channel.GetWorkerInfo(syncAccountIdentifier, workerIdentifier);
        }
        
        public void RemoveWorker(string syncAccountIdentifier, string workerIdentifier) {
            base.Channel.RemoveWorker(syncAccountIdentifier, workerIdentifier);
        }
    }
}
