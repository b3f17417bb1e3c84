// Service contract of the InfrastructureSyncService reference: the operations that its callers use.
namespace LANBEREL.InfrastructureSyncServiceProxy.InfrastructureSyncService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="InfrastructureSyncService.IInfrastructureSyncWCFService")]
    public interface IInfrastructureSyncWCFService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBaseAuthenticateService/BeginAutheticate", ReplyAction="http://tempuri.org/IBaseAuthenticateService/BeginAutheticateResponse")]
        AuthenticationData BeginAutheticate(byte[] abCertData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBaseAuthenticateService/EndAuthenticate", ReplyAction="http://tempuri.org/IBaseAuthenticateService/EndAuthenticateResponse")]
        void EndAuthenticate(byte[] signature);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfrastructureSyncWCFService/CheckCriticalClientVersion", ReplyAction="http://tempuri.org/IInfrastructureSyncWCFService/CheckCriticalClientVersionResponse")]
        CheckVersionResult CheckCriticalClientVersion(string versionString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfrastructureSyncWCFService/IsSyncAccountExist", ReplyAction="http://tempuri.org/IInfrastructureSyncWCFService/IsSyncAccountExistResponse")]
        bool IsSyncAccountExist(string syncAccountIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfrastructureSyncWCFService/RemoveSyncAccount", ReplyAction="http://tempuri.org/IInfrastructureSyncWCFService/RemoveSyncAccountResponse")]
        void RemoveSyncAccount(string syncAccountIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfrastructureSyncWCFService/SetCompanyInfo", ReplyAction="http://tempuri.org/IInfrastructureSyncWCFService/SetCompanyInfoResponse")]
        void SetCompanyInfo(string syncAccountIdentifier, CompanyInfo companyInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfrastructureSyncWCFService/GetCompanyInfo", ReplyAction="http://tempuri.org/IInfrastructureSyncWCFService/GetCompanyInfoResponse")]
        CompanyInfo GetCompanyInfo(string syncAccountIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfrastructureSyncWCFService/CreateSyncAccount", ReplyAction="http://tempuri.org/IInfrastructureSyncWCFService/CreateSyncAccountResponse")]
        AccountCreationInfo CreateSyncAccount(CompanyInfo companyInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfrastructureSyncWCFService/IsCompanyExist", ReplyAction="http://tempuri.org/IInfrastructureSyncWCFService/IsCompanyExistResponse")]
        bool IsCompanyExist(string ceoCertificateThumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfrastructureSyncWCFService/GetAccountsInfoByCertificate", ReplyAction="http://tempuri.org/IInfrastructureSyncWCFService/GetAccountsInfoByCertificateResponse")]
        SyncAccountInfo[] GetAccountsInfoByCertificate(string ceoCertificateThumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfrastructureSyncWCFService/IsActualCompanyInfo", ReplyAction="http://tempuri.org/IInfrastructureSyncWCFService/IsActualCompanyInfoResponse")]
        bool IsActualCompanyInfo(string syncAccountIdentifier, CompanyInfo companyInfo);
    }
}
