// Data contracts and client of the InfrastructureSyncService reference: the members that the proxy and its callers use.
// The taxpayer type and the representative mode are the repository's own enums (types reused from a referenced assembly).
namespace LANBEREL.InfrastructureSyncServiceProxy.InfrastructureSyncService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticationData", Namespace="http://schemas.datacontract.org/2004/07/FESync.Infrastructure.LogicLayer.DTO")]
    public partial class AuthenticationData : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] Random { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckVersionResult", Namespace="http://schemas.datacontract.org/2004/07/FESync.Infrastructure.LogicLayer.DTO")]
    public partial class CheckVersionResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool ClientVersionIsCorrect { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CriticalVersionString { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Address", Namespace="http://schemas.datacontract.org/2004/07/FESync.Infrastructure.LogicLayer.DTO")]
    public partial class Address : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string City { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string House { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Housing { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Locality { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Office { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Postcode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Region { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string RegionCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Street { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CodesCompany", Namespace="http://schemas.datacontract.org/2004/07/FESync.Infrastructure.LogicLayer.DTO")]
    public partial class CodesCompany : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OKATO { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OKDP { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OKFS { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OKOGU { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OKOPF2 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OKOPF5 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OKTMO { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OKVED { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompanyInfo", Namespace="http://schemas.datacontract.org/2004/07/FESync.Infrastructure.LogicLayer.DTO")]
    public partial class CompanyInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] CeoCertificateRawData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CeoThumbprint { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CompanyFullName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CompanyShortName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FirstName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string LastName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string MiddleName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string InnString { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OgrnString { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.Repository.Enums.TaxpayerTypeEnum TaxpayerType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.Repository.Enums.RepresentativeModeEnum RepresentativeMode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public Address Address { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string PhoneNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public CodesCompany Codes { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccountCreationStatus", Namespace="http://schemas.datacontract.org/2004/07/FESync.Infrastructure.LogicLayer.DTO")]
    public enum AccountCreationStatus : int {
        [System.Runtime.Serialization.EnumMemberAttribute()] Error = 0,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccountCreationInfo", Namespace="http://schemas.datacontract.org/2004/07/FESync.Infrastructure.LogicLayer.DTO")]
    public partial class AccountCreationInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public AccountCreationStatus CreationStatus { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string AccountIdentifier { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SyncAccountInfo", Namespace="http://schemas.datacontract.org/2004/07/FESync.Infrastructure.LogicLayer.DTO")]
    public partial class SyncAccountInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string AccountIdentifier { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class InfrastructureSyncWCFServiceClient : System.ServiceModel.ClientBase<LANBEREL.InfrastructureSyncServiceProxy.InfrastructureSyncService.IInfrastructureSyncWCFService>, LANBEREL.InfrastructureSyncServiceProxy.InfrastructureSyncService.IInfrastructureSyncWCFService {
        
        public InfrastructureSyncWCFServiceClient() {
        }
        
        public InfrastructureSyncWCFServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AuthenticationData BeginAutheticate(byte[] abCertData) { return base.Channel.BeginAutheticate(abCertData); }
        public void EndAuthenticate(byte[] signature) { base.Channel.EndAuthenticate(signature); }
        public CheckVersionResult CheckCriticalClientVersion(string versionString) { return base.Channel.CheckCriticalClientVersion(versionString); }
        public bool IsSyncAccountExist(string syncAccountIdentifier) { return base.Channel.IsSyncAccountExist(syncAccountIdentifier); }
        public void RemoveSyncAccount(string syncAccountIdentifier) { base.Channel.RemoveSyncAccount(syncAccountIdentifier); }
        public void SetCompanyInfo(string syncAccountIdentifier, CompanyInfo companyInfo) { base.Channel.SetCompanyInfo(syncAccountIdentifier, companyInfo); }
        public CompanyInfo GetCompanyInfo(string syncAccountIdentifier) { return base.Channel.GetCompanyInfo(syncAccountIdentifier); }
        public AccountCreationInfo CreateSyncAccount(CompanyInfo companyInfo) { return base.Channel.CreateSyncAccount(companyInfo); }
        public bool IsCompanyExist(string ceoCertificateThumbprint) { return base.Channel.IsCompanyExist(ceoCertificateThumbprint); }
        public SyncAccountInfo[] GetAccountsInfoByCertificate(string ceoCertificateThumbprint) { return base.Channel.GetAccountsInfoByCertificate(ceoCertificateThumbprint); }
        public bool IsActualCompanyInfo(string syncAccountIdentifier, CompanyInfo companyInfo) { return base.Channel.IsActualCompanyInfo(syncAccountIdentifier, companyInfo); }
    }
}
