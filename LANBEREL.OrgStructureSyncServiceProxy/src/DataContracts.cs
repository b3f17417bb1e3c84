// Service contract and data contracts of the OrgStructureWcfSyncService reference: the members that the proxy and its callers use.
namespace LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="OrgStructureWcfSyncService.IOrgStructureWcfSyncService")]
    public interface IOrgStructureWcfSyncService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBaseAuthenticateService/BeginAutheticate", ReplyAction="http://tempuri.org/IBaseAuthenticateService/BeginAutheticateResponse")]
        LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.AuthenticationData BeginAutheticate(byte[] abCertData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBaseAuthenticateService/EndAuthenticate", ReplyAction="http://tempuri.org/IBaseAuthenticateService/EndAuthenticateResponse")]
        void EndAuthenticate(byte[] signature);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrgStructureWcfSyncService/CheckCriticalClientVersion", ReplyAction="http://tempuri.org/IOrgStructureWcfSyncService/CheckCriticalClientVersionResponse")]
        LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.CheckVersionResult CheckCriticalClientVersion(string versionString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrgStructureWcfSyncService/GetExistingDivisions", ReplyAction="http://tempuri.org/IOrgStructureWcfSyncService/GetExistingDivisionsResponse")]
        LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.DivisionDto[] GetExistingDivisions(string syncAccountIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrgStructureWcfSyncService/SetDivisions", ReplyAction="http://tempuri.org/IOrgStructureWcfSyncService/SetDivisionsResponse")]
        void SetDivisions(string syncAccountIdentifier, LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.DivisionDto[] divisions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrgStructureWcfSyncService/GetExistingPosts", ReplyAction="http://tempuri.org/IOrgStructureWcfSyncService/GetExistingPostsResponse")]
        LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.PostDto[] GetExistingPosts(string syncAccountIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrgStructureWcfSyncService/SetPosts", ReplyAction="http://tempuri.org/IOrgStructureWcfSyncService/SetPostsResponse")]
        void SetPosts(string syncAccountIdentifier, LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.PostDto[] posts);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrgStructureWcfSyncService/GetExistingWorkersIdentifiers", ReplyAction="http://tempuri.org/IOrgStructureWcfSyncService/GetExistingWorkersIdentifiersResponse")]
        string[] GetExistingWorkersIdentifiers(string syncAccountIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrgStructureWcfSyncService/IsActualWorkerInfo", ReplyAction="http://tempuri.org/IOrgStructureWcfSyncService/IsActualWorkerInfoResponse")]
        bool IsActualWorkerInfo(string syncAccountIdentifier, LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.WorkerDto worker);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrgStructureWcfSyncService/SetWorkerInfo", ReplyAction="http://tempuri.org/IOrgStructureWcfSyncService/SetWorkerInfoResponse")]
        void SetWorkerInfo(string syncAccountIdentifier, LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.WorkerDto worker);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrgStructureWcfSyncService/GetWorkerInfo", ReplyAction="http://tempuri.org/IOrgStructureWcfSyncService/GetWorkerInfoResponse")]
        LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.WorkerDto GetWorkerInfo(string syncAccountIdentifier, string workerIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrgStructureWcfSyncService/RemoveWorker", ReplyAction="http://tempuri.org/IOrgStructureWcfSyncService/RemoveWorkerResponse")]
        void RemoveWorker(string syncAccountIdentifier, string workerIdentifier);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticationData", Namespace="http://schemas.datacontract.org/2004/07/FESync.OrgStructure.LogicLayer.DTO")]
    public partial class AuthenticationData : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] Random { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckVersionResult", Namespace="http://schemas.datacontract.org/2004/07/FESync.OrgStructure.LogicLayer.DTO")]
    public partial class CheckVersionResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool ClientVersionIsCorrect { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CriticalVersionString { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DivisionDto", Namespace="http://schemas.datacontract.org/2004/07/FESync.OrgStructure.LogicLayer.DTO")]
    public partial class DivisionDto : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string DivisionTitle { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Manager { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string PhoneNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PostDto", Namespace="http://schemas.datacontract.org/2004/07/FESync.OrgStructure.LogicLayer.DTO")]
    public partial class PostDto : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string PostTitle { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkerDto", Namespace="http://schemas.datacontract.org/2004/07/FESync.OrgStructure.LogicLayer.DTO")]
    public partial class WorkerDto : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> Birthday { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.BirthplaceDto Birthplace { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Citizenship { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string DivisionIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.EmploymentContractDto EmploymentContract { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FirstName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.AddressDto ForeignAddress { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public int Gender { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.IdentityDocumentDto IdentityDocument { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string INN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string LastName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string NumberOfRecruitmentOrder { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string NumberOfTerminationOrder { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OfficePhoneNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Patronymic { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string PersonalPhoneNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string PersonnelNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string PostIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.AddressDto RealAddress { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> RecruitmentDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService.AddressDto RegistrationAddress { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string RegNumberForForeignPerson { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ReqiusiteOfDocumentForStatusConfirm { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string SNILS { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public int Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> TerminationDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> TerminationOrderDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public int WorkingConditions { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public int WorkType { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BirthplaceDto", Namespace="http://schemas.datacontract.org/2004/07/FESync.OrgStructure.LogicLayer.DTO")]
    public partial class BirthplaceDto : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string City { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Country { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string District { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Region { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EmploymentContractDto", Namespace="http://schemas.datacontract.org/2004/07/FESync.OrgStructure.LogicLayer.DTO")]
    public partial class EmploymentContractDto : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<System.DateTime> ContractDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ContractNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public int ContractType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public int ProbationPeriod { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddressType", Namespace="http://schemas.datacontract.org/2004/07/FESync.OrgStructure.DAL.Enums")]
    public enum AddressType {
        [System.Runtime.Serialization.EnumMemberAttribute()] RU = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()] Foreign = 2,
    }
}
