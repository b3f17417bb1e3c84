// Service contract and client of the UpdateService reference (the update server): the operations that its callers use.
namespace TORDALOR.UpdateServiceProxy.UpdateServiceReference {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="UpdateServiceReference.IUpdateService")]
    public interface IUpdateService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/Ping", ReplyAction="http://tempuri.org/IUpdateService/PingResponse")]
        void Ping();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetUpdateInfoRTM", ReplyAction="http://tempuri.org/IUpdateService/GetUpdateInfoRTMResponse")]
        TORDALOR.UpdateServiceProxy.UpdateInfo GetUpdateInfoRTM(string productName, System.Version rtmVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetCriticalVersion", ReplyAction="http://tempuri.org/IUpdateService/GetCriticalVersionResponse")]
        string GetCriticalVersion(string productName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetUpdateContent", ReplyAction="http://tempuri.org/IUpdateService/GetUpdateContentResponse")]
        TORDALOR.UpdateServiceProxy.UpdateContent GetUpdateContent(string productName, TORDALOR.UpdateServiceProxy.UpdateInfo updateInfo, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetCertificates", ReplyAction="http://tempuri.org/IUpdateService/GetCertificatesResponse")]
        TORDALOR.UpdateServiceProxy.CertificateList GetCertificates(TORDALOR.UpdateServiceProxy.CertificateList requested);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/WhatNewByDate", ReplyAction="http://tempuri.org/IUpdateService/WhatNewByDateResponse")]
        TORDALOR.UpdateServiceProxy.NewsItem[] WhatNewByDate(string productName, System.DateTime date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetTaxAllDepartmentCodes", ReplyAction="http://tempuri.org/IUpdateService/GetTaxAllDepartmentCodesResponse")]
        TORDALOR.UpdateServiceProxy.UpdateServiceReference.SonoDictionaryElement[] GetTaxAllDepartmentCodes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetDictionaryHash", ReplyAction="http://tempuri.org/IUpdateService/GetDictionaryHashResponse")]
        string GetDictionaryHash(string dictionaryName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetDictionaryContent", ReplyAction="http://tempuri.org/IUpdateService/GetDictionaryContentResponse")]
        byte[] GetDictionaryContent(string dictionaryName);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class UpdateServiceClient : System.ServiceModel.ClientBase<TORDALOR.UpdateServiceProxy.UpdateServiceReference.IUpdateService>, TORDALOR.UpdateServiceProxy.UpdateServiceReference.IUpdateService {
        
        public UpdateServiceClient() {
        }
        
        public UpdateServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public void Ping() { base.Channel.Ping(); }
        
        public TORDALOR.UpdateServiceProxy.UpdateInfo GetUpdateInfoRTM(string productName, System.Version rtmVersion) { return base.Channel.GetUpdateInfoRTM(productName, rtmVersion); }
        
        public string GetCriticalVersion(string productName) { return base.Channel.GetCriticalVersion(productName); }
        
        public TORDALOR.UpdateServiceProxy.UpdateContent GetUpdateContent(string productName, TORDALOR.UpdateServiceProxy.UpdateInfo updateInfo, long offset) { return base.Channel.GetUpdateContent(productName, updateInfo, offset); }
        
        public TORDALOR.UpdateServiceProxy.CertificateList GetCertificates(TORDALOR.UpdateServiceProxy.CertificateList requested) { return base.Channel.GetCertificates(requested); }
        
        public TORDALOR.UpdateServiceProxy.NewsItem[] WhatNewByDate(string productName, System.DateTime date) { return base.Channel.WhatNewByDate(productName, date); }
        
        public TORDALOR.UpdateServiceProxy.UpdateServiceReference.SonoDictionaryElement[] GetTaxAllDepartmentCodes() { return base.Channel.GetTaxAllDepartmentCodes(); }
        
        public string GetDictionaryHash(string dictionaryName) { return base.Channel.GetDictionaryHash(dictionaryName); }
        
        public byte[] GetDictionaryContent(string dictionaryName) { return base.Channel.GetDictionaryContent(dictionaryName); }
    }
}
