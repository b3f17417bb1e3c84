namespace LANBEREL.InfoServiceProxy.InfoService
{
    using System;
    using System.ServiceModel;
    using LANBEREL.InfoServiceProxy;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="InfoService.IInfoService")]
    public interface IInfoService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/UnBlockAbonent", ReplyAction="http://tempuri.org/IInfoService/UnBlockAbonentResponse")]
        void UnBlockAbonent(string email, string thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/IsFreeAbonentRegistration", ReplyAction="http://tempuri.org/IInfoService/IsFreeAbonentRegistrationResponse")]
        bool IsFreeAbonentRegistration(string abonentThumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/CanAbonentsMigrate", ReplyAction="http://tempuri.org/IInfoService/CanAbonentsMigrateResponse")]
        bool CanAbonentsMigrate(string[] abonentsIdentifiers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/CanAbonentsMigrateByEmails", ReplyAction="http://tempuri.org/IInfoService/CanAbonentsMigrateByEmailsResponse")]
        bool CanAbonentsMigrateByEmails(string[] emails);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/HasSupport", ReplyAction="http://tempuri.org/IInfoService/HasSupportResponse")]
        bool HasSupport(string[] abonentsInns);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetExtendedAbonentInfo", ReplyAction="http://tempuri.org/IInfoService/GetExtendedAbonentInfoResponse")]
        LANBEREL.InfoServiceProxy.InfoService.ExtendedAbonentInfo GetExtendedAbonentInfo(string code);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/SendLetterToSupport", ReplyAction="http://tempuri.org/IInfoService/SendLetterToSupportResponse")]
        void SendLetterToSupport(string inn, string contact, string phone, string message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/IsSOS", ReplyAction="http://tempuri.org/IInfoService/IsSOSResponse")]
        bool IsSOS(string taxCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetSelfPostServerInfo", ReplyAction="http://tempuri.org/IInfoService/GetSelfPostServerInfoResponse")]
        LANBEREL.InfoServiceProxy.InfoService.PostServerInfo GetSelfPostServerInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/IsRepresentative", ReplyAction="http://tempuri.org/IInfoService/IsRepresentativeResponse")]
        bool IsRepresentative(string thumbprint, string email, string inn);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/IsAbonentRepresentative", ReplyAction="http://tempuri.org/IInfoService/IsAbonentRepresentativeResponse")]
        System.Nullable<bool> IsAbonentRepresentative(string abonentIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetGPR3CertRawData", ReplyAction="http://tempuri.org/IInfoService/GetGPR3CertRawDataResponse")]
        byte[] GetGPR3CertRawData();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetPackagesInfoForRepresentative", ReplyAction="http://tempuri.org/IInfoService/GetPackagesInfoForRepresentativeResponse")]
        LANBEREL.InfoServiceProxy.InfoService.RepresentativePackagesInfo GetPackagesInfoForRepresentative(string representativeIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetSendedPackagesCountForRepresentative", ReplyAction="http://tempuri.org/IInfoService/GetSendedPackagesCountForRepresentativeResponse")]
        int GetSendedPackagesCountForRepresentative(string representativeIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetCriticalVersion", ReplyAction="http://tempuri.org/IInfoService/GetCriticalVersionResponse")]
        string GetCriticalVersion(LANBEREL.InfoServiceProxy.InfoService.ClientType clientType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/Ping", ReplyAction="http://tempuri.org/IInfoService/PingResponse")]
        void Ping();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetPFRInfo", ReplyAction="http://tempuri.org/IInfoService/GetPFRInfoResponse")]
        LANBEREL.InfoServiceProxy.InfoService.PFRInfo GetPFRInfo(string taxCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetAbonentPFRDepartment", ReplyAction="http://tempuri.org/IInfoService/GetAbonentPFRDepartmentResponse")]
        LANBEREL.InfoServiceProxy.InfoService.PFRInfo GetAbonentPFRDepartment(string abonentRegNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/SearchPfrAbonent", ReplyAction="http://tempuri.org/IInfoService/SearchPfrAbonentResponse")]
        LANBEREL.InfoServiceProxy.InfoService.PfrAbonentSearchResult SearchPfrAbonent(string regNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/SearchPfrAbonentByCert", ReplyAction="http://tempuri.org/IInfoService/SearchPfrAbonentByCertResponse")]
        LANBEREL.InfoServiceProxy.InfoService.PfrAbonentSearchResult SearchPfrAbonentByCert(string certThumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetPfrEdoServiceCert", ReplyAction="http://tempuri.org/IInfoService/GetPfrEdoServiceCertResponse")]
        byte[] GetPfrEdoServiceCert();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetFsgsInfo", ReplyAction="http://tempuri.org/IInfoService/GetFsgsInfoResponse")]
        LANBEREL.InfoServiceProxy.InfoService.PFRInfo GetFsgsInfo(string fsgsDepRegNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetHashFsgsInfo", ReplyAction="http://tempuri.org/IInfoService/GetHashFsgsInfoResponse")]
        int GetHashFsgsInfo(string fsgsDepRegNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetAbonentFsgsDepartment", ReplyAction="http://tempuri.org/IInfoService/GetAbonentFsgsDepartmentResponse")]
        LANBEREL.InfoServiceProxy.InfoService.PFRInfo GetAbonentFsgsDepartment(string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetFsgsHashSelfPostServerInfo", ReplyAction="http://tempuri.org/IInfoService/GetFsgsHashSelfPostServerInfoResponse")]
        int GetFsgsHashSelfPostServerInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/SearchFsgsAbonent", ReplyAction="http://tempuri.org/IInfoService/SearchFsgsAbonentResponse")]
        LANBEREL.InfoServiceProxy.InfoService.FsgsAbonentSearchResult SearchFsgsAbonent(string okpo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/SearchFsgsAbonentByCert", ReplyAction="http://tempuri.org/IInfoService/SearchFsgsAbonentByCertResponse")]
        LANBEREL.InfoServiceProxy.InfoService.FsgsAbonentSearchResult SearchFsgsAbonentByCert(string certThumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetAbonentPribevioDepartment", ReplyAction="http://tempuri.org/IInfoService/GetAbonentPribevioDepartmentResponse")]
        LANBEREL.InfoServiceProxy.InfoService.PFRInfo GetAbonentPribevioDepartment(string abonentRegNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetPribevioHashSelfPostServerInfo", ReplyAction="http://tempuri.org/IInfoService/GetPribevioHashSelfPostServerInfoResponse")]
        int GetPribevioHashSelfPostServerInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetHashPribevioDepartment", ReplyAction="http://tempuri.org/IInfoService/GetHashPribevioDepartmentResponse")]
        int GetHashPribevioDepartment();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/UpdatePribevioDepartment", ReplyAction="http://tempuri.org/IInfoService/UpdatePribevioDepartmentResponse")]
        LANBEREL.InfoServiceProxy.InfoService.PribevioDepartmentInfo UpdatePribevioDepartment(string oldThumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/PribevioRegistration", ReplyAction="http://tempuri.org/IInfoService/PribevioRegistrationResponse")]
        LANBEREL.InfoServiceProxy.InfoService.PribevioAbonentInfo PribevioRegistration(byte[] cert);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/PribevioRegistrationWithRegnumber", ReplyAction="http://tempuri.org/IInfoService/PribevioRegistrationWithRegnumberResponse")]
        LANBEREL.InfoServiceProxy.InfoService.PribevioAbonentInfo PribevioRegistrationWithRegnumber(byte[] cert, string regNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/SearchPribevioAbonent", ReplyAction="http://tempuri.org/IInfoService/SearchPribevioAbonentResponse")]
        LANBEREL.InfoServiceProxy.InfoService.PribevioAbonentSearchResult SearchPribevioAbonent(string regNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/SearchPribevioAbonentByCert", ReplyAction="http://tempuri.org/IInfoService/SearchPribevioAbonentByCertResponse")]
        LANBEREL.InfoServiceProxy.InfoService.PribevioAbonentSearchResult SearchPribevioAbonentByCert(string certThumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetTaxHashSelfPostServerInfo", ReplyAction="http://tempuri.org/IInfoService/GetTaxHashSelfPostServerInfoResponse")]
        int GetTaxHashSelfPostServerInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetTaxDepartmentInfo", ReplyAction="http://tempuri.org/IInfoService/GetTaxDepartmentInfoResponse")]
        LANBEREL.InfoServiceProxy.InfoService.TaxDepartmentInfo GetTaxDepartmentInfo(string taxCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/UpdateTaxDepartmentSelfPostServer", ReplyAction="http://tempuri.org/IInfoService/UpdateTaxDepartmentSelfPostServerResponse")]
        LANBEREL.InfoServiceProxy.InfoService.TaxDepartmentUpdateInfo UpdateTaxDepartmentSelfPostServer(LANBEREL.InfoServiceProxy.InfoService.TaxDepartmentUpdateInfo info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/UpdateTaxDepartmentSelfPostServer2", ReplyAction="http://tempuri.org/IInfoService/UpdateTaxDepartmentSelfPostServer2Response")]
        LANBEREL.InfoServiceProxy.InfoService.TaxDepartmentUpdateInfo UpdateTaxDepartmentSelfPostServer2(LANBEREL.InfoServiceProxy.InfoService.TaxDepartmentUpdateInfo info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetAllTaxDepartmentCodes", ReplyAction="http://tempuri.org/IInfoService/GetAllTaxDepartmentCodesResponse")]
        string[] GetAllTaxDepartmentCodes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetHashAllTaxDepartmentCodes", ReplyAction="http://tempuri.org/IInfoService/GetHashAllTaxDepartmentCodesResponse")]
        int GetHashAllTaxDepartmentCodes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/SearchTaxAbonent", ReplyAction="http://tempuri.org/IInfoService/SearchTaxAbonentResponse")]
        LANBEREL.InfoServiceProxy.InfoService.TaxAbonentSearchResult SearchTaxAbonent(string abonentIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/SearchTaxAbonentByCert", ReplyAction="http://tempuri.org/IInfoService/SearchTaxAbonentByCertResponse")]
        LANBEREL.InfoServiceProxy.InfoService.TaxAbonentSearchResult SearchTaxAbonentByCert(string certThumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/SearchEdoAbonent", ReplyAction="http://tempuri.org/IInfoService/SearchEdoAbonentResponse")]
        LANBEREL.InfoServiceProxy.InfoService.EdoAbonentSearchResult SearchEdoAbonent(string inn);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/SearchEdoAbonentByCert", ReplyAction="http://tempuri.org/IInfoService/SearchEdoAbonentByCertResponse")]
        LANBEREL.InfoServiceProxy.InfoService.EdoAbonentSearchResult SearchEdoAbonentByCert(string certThumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetConsultingConnectionInfo", ReplyAction="http://tempuri.org/IInfoService/GetConsultingConnectionInfoResponse")]
        LANBEREL.InfoServiceProxy.InfoService.AbonentSettingsConsulting GetConsultingConnectionInfo(string thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetConsultingPostServerInfo", ReplyAction="http://tempuri.org/IInfoService/GetConsultingPostServerInfoResponse")]
        LANBEREL.InfoServiceProxy.InfoService.PostServerInfo GetConsultingPostServerInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/HaveNewMessages", ReplyAction="http://tempuri.org/IInfoService/HaveNewMessagesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IInfoService/HaveNewMessagesStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        bool HaveNewMessages(string email, string thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetNewMessagesCount", ReplyAction="http://tempuri.org/IInfoService/GetNewMessagesCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IInfoService/GetNewMessagesCountStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        int GetNewMessagesCount(string email, string thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetAbonentId", ReplyAction="http://tempuri.org/IInfoService/GetAbonentIdResponse")]
        string GetAbonentId(string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IInfoService/GetAbonentEmail", ReplyAction="http://tempuri.org/IInfoService/GetAbonentEmailResponse")]
        string GetAbonentEmail(string email);
    }
}
