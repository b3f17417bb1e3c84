namespace SPSClientServiceProxy.SPSClientServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://vendor.example/", ConfigurationName="SPSClientServiceReference.SPSClientServiceSoap")]
    public interface SPSClientServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/UpdateSalesContractTax2", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.UpdateSalesContractTax2Response UpdateSalesContractTax2(SPSClientServiceProxy.SPSClientServiceReference.UpdateSalesContractTax2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/IsSelfCompletionContract", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.IsSelfCompletionContractResponse IsSelfCompletionContract(SPSClientServiceProxy.SPSClientServiceReference.IsSelfCompletionContractRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/IsRemoteCertsIssueContract", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.IsRemoteCertsIssueContractResponse IsRemoteCertsIssueContract(SPSClientServiceProxy.SPSClientServiceReference.IsRemoteCertsIssueContractRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/SendSMSCode", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.SendSMSCodeResponse SendSMSCode(SPSClientServiceProxy.SPSClientServiceReference.SendSMSCodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/CheckSMSCode", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.CheckSMSCodeResponse CheckSMSCode(SPSClientServiceProxy.SPSClientServiceReference.CheckSMSCodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/GetCertificatesRequisites", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.GetCertificatesRequisitesResponse GetCertificatesRequisites(SPSClientServiceProxy.SPSClientServiceReference.GetCertificatesRequisitesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/GetDataForCertificateRequest", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificateRequestResponse GetDataForCertificateRequest(SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificateRequestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/SaveCertificateRequest", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.SaveCertificateRequestResponse SaveCertificateRequest(SPSClientServiceProxy.SPSClientServiceReference.SaveCertificateRequestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/GetCertificateForClient", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.GetCertificateForClientResponse GetCertificateForClient(SPSClientServiceProxy.SPSClientServiceReference.GetCertificateForClientRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/SignDocuments", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.SignDocumentsResponse SignDocuments(SPSClientServiceProxy.SPSClientServiceReference.SignDocumentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/GetDataForCertificate2", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificate2Response GetDataForCertificate2(SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificate2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/GetDataForCertificate3", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificate3Response GetDataForCertificate3(SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificate3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/GetCRMClientVersion", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.GetCRMClientVersionResponse GetCRMClientVersion(SPSClientServiceProxy.SPSClientServiceReference.GetCRMClientVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/GetDataForCertificate", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificateResponse GetDataForCertificate(SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/GetContract", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.GetContractResponse GetContract(SPSClientServiceProxy.SPSClientServiceReference.GetContractRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/GetContract2", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.GetContract2Response GetContract2(SPSClientServiceProxy.SPSClientServiceReference.GetContract2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/CreateInvoice", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.CreateInvoiceResponse CreateInvoice(SPSClientServiceProxy.SPSClientServiceReference.CreateInvoiceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/CreateInvoice2", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.CreateInvoice2Response CreateInvoice2(SPSClientServiceProxy.SPSClientServiceReference.CreateInvoice2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/CreateInvoice3", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.CreateInvoice3Response CreateInvoice3(SPSClientServiceProxy.SPSClientServiceReference.CreateInvoice3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/GetPRIBEVIOReestrNumber", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.GetPRIBEVIOReestrNumberResponse GetPRIBEVIOReestrNumber(SPSClientServiceProxy.SPSClientServiceReference.GetPRIBEVIOReestrNumberRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/GetPRIBEVIOReestrNumberForTest", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.GetPRIBEVIOReestrNumberForTestResponse GetPRIBEVIOReestrNumberForTest(SPSClientServiceProxy.SPSClientServiceReference.GetPRIBEVIOReestrNumberForTestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/CheckPRIBEVIOReestrNumber", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.CheckPRIBEVIOReestrNumberResponse CheckPRIBEVIOReestrNumber(SPSClientServiceProxy.SPSClientServiceReference.CheckPRIBEVIOReestrNumberRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/SearchSNILS", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.SearchSNILSResponse SearchSNILS(SPSClientServiceProxy.SPSClientServiceReference.SearchSNILSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/SetSNILS", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.SetSNILSResponse SetSNILS(SPSClientServiceProxy.SPSClientServiceReference.SetSNILSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/NeedQualifiedCertificate", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.NeedQualifiedCertificateResponse NeedQualifiedCertificate(SPSClientServiceProxy.SPSClientServiceReference.NeedQualifiedCertificateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/NeedQualifiedCertificateFE", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.NeedQualifiedCertificateFEResponse NeedQualifiedCertificateFE(SPSClientServiceProxy.SPSClientServiceReference.NeedQualifiedCertificateFERequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/GetDataForQualifiedCertificate", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.GetDataForQualifiedCertificateResponse GetDataForQualifiedCertificate(SPSClientServiceProxy.SPSClientServiceReference.GetDataForQualifiedCertificateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/GetDataForQualifiedCertificateFE", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.GetDataForQualifiedCertificateFEResponse GetDataForQualifiedCertificateFE(SPSClientServiceProxy.SPSClientServiceReference.GetDataForQualifiedCertificateFERequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/CertificateReissue", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.CertificateReissueResponse CertificateReissue(SPSClientServiceProxy.SPSClientServiceReference.CertificateReissueRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/CertificateReissueFE", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.CertificateReissueFEResponse CertificateReissueFE(SPSClientServiceProxy.SPSClientServiceReference.CertificateReissueFERequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/UpdateCertificateWithSNILS", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateWithSNILSResponse UpdateCertificateWithSNILS(SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateWithSNILSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/UpdateCertificateOnServers", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateOnServersResponse UpdateCertificateOnServers(SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateOnServersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/UpdateCertificateWithSNILSErrorLog", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateWithSNILSErrorLogResponse UpdateCertificateWithSNILSErrorLog(SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateWithSNILSErrorLogRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/GetAbonentData", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.GetAbonentDataResponse GetAbonentData(SPSClientServiceProxy.SPSClientServiceReference.GetAbonentDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/AnalyticsAccess", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.AnalyticsAccessResponse AnalyticsAccess(SPSClientServiceProxy.SPSClientServiceReference.AnalyticsAccessRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/IsFreeRegistrationsPricelist", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.IsFreeRegistrationsPricelistResponse IsFreeRegistrationsPricelist(SPSClientServiceProxy.SPSClientServiceReference.IsFreeRegistrationsPricelistRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/SendCertsSignature", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.SendCertsSignatureResponse SendCertsSignature(SPSClientServiceProxy.SPSClientServiceReference.SendCertsSignatureRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/Nds18", ReplyAction="*")]
        SPSClientServiceProxy.SPSClientServiceReference.Nds18Response Nds18(SPSClientServiceProxy.SPSClientServiceReference.Nds18Request request);
    }
}
