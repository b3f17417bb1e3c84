namespace SPSClientServiceProxy.SPSClientServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SPSClientServiceSoapClient : System.ServiceModel.ClientBase<SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap>, SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap {
        
        public SPSClientServiceSoapClient() {
        }
        
        public SPSClientServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SPSClientServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SPSClientServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SPSClientServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.UpdateSalesContractTax2Response SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.UpdateSalesContractTax2(SPSClientServiceProxy.SPSClientServiceReference.UpdateSalesContractTax2Request request) {
            return base.Channel.UpdateSalesContractTax2(request);
        }
        
        public byte[] UpdateSalesContractTax2(string Requests) {
            SPSClientServiceProxy.SPSClientServiceReference.UpdateSalesContractTax2Request inValue = new SPSClientServiceProxy.SPSClientServiceReference.UpdateSalesContractTax2Request();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.UpdateSalesContractTax2RequestBody();
            inValue.Body.Requests = Requests;
            SPSClientServiceProxy.SPSClientServiceReference.UpdateSalesContractTax2Response retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).UpdateSalesContractTax2(inValue);
            return retVal.Body.UpdateSalesContractTax2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.IsSelfCompletionContractResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.IsSelfCompletionContract(SPSClientServiceProxy.SPSClientServiceReference.IsSelfCompletionContractRequest request) {
            return base.Channel.IsSelfCompletionContract(request);
        }
        
        public bool IsSelfCompletionContract(string DocumentNumber) {
            SPSClientServiceProxy.SPSClientServiceReference.IsSelfCompletionContractRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.IsSelfCompletionContractRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.IsSelfCompletionContractRequestBody();
            inValue.Body.DocumentNumber = DocumentNumber;
            SPSClientServiceProxy.SPSClientServiceReference.IsSelfCompletionContractResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).IsSelfCompletionContract(inValue);
            return retVal.Body.IsSelfCompletionContractResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.IsRemoteCertsIssueContractResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.IsRemoteCertsIssueContract(SPSClientServiceProxy.SPSClientServiceReference.IsRemoteCertsIssueContractRequest request) {
            return base.Channel.IsRemoteCertsIssueContract(request);
        }
        
        public bool IsRemoteCertsIssueContract(string DocumentNumber) {
            SPSClientServiceProxy.SPSClientServiceReference.IsRemoteCertsIssueContractRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.IsRemoteCertsIssueContractRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.IsRemoteCertsIssueContractRequestBody();
            inValue.Body.DocumentNumber = DocumentNumber;
            SPSClientServiceProxy.SPSClientServiceReference.IsRemoteCertsIssueContractResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).IsRemoteCertsIssueContract(inValue);
            return retVal.Body.IsRemoteCertsIssueContractResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.SendSMSCodeResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.SendSMSCode(SPSClientServiceProxy.SPSClientServiceReference.SendSMSCodeRequest request) {
            return base.Channel.SendSMSCode(request);
        }
        
        public void SendSMSCode(string DocumentNumber, string LastName, string FirstName, string SecondName, string MessagePattern) {
            SPSClientServiceProxy.SPSClientServiceReference.SendSMSCodeRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.SendSMSCodeRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.SendSMSCodeRequestBody();
            inValue.Body.DocumentNumber = DocumentNumber;
            inValue.Body.LastName = LastName;
            inValue.Body.FirstName = FirstName;
            inValue.Body.SecondName = SecondName;
            inValue.Body.MessagePattern = MessagePattern;
            ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).SendSMSCode(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.CheckSMSCodeResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.CheckSMSCode(SPSClientServiceProxy.SPSClientServiceReference.CheckSMSCodeRequest request) {
            return base.Channel.CheckSMSCode(request);
        }
        
        public bool CheckSMSCode(string DocumentNumber, string LastName, string FirstName, string SecondName, string code) {
            SPSClientServiceProxy.SPSClientServiceReference.CheckSMSCodeRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.CheckSMSCodeRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.CheckSMSCodeRequestBody();
            inValue.Body.DocumentNumber = DocumentNumber;
            inValue.Body.LastName = LastName;
            inValue.Body.FirstName = FirstName;
            inValue.Body.SecondName = SecondName;
            inValue.Body.code = code;
            SPSClientServiceProxy.SPSClientServiceReference.CheckSMSCodeResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).CheckSMSCode(inValue);
            return retVal.Body.CheckSMSCodeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.GetCertificatesRequisitesResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.GetCertificatesRequisites(SPSClientServiceProxy.SPSClientServiceReference.GetCertificatesRequisitesRequest request) {
            return base.Channel.GetCertificatesRequisites(request);
        }
        
        public string GetCertificatesRequisites(string DocumentNumber, string INN) {
            SPSClientServiceProxy.SPSClientServiceReference.GetCertificatesRequisitesRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.GetCertificatesRequisitesRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.GetCertificatesRequisitesRequestBody();
            inValue.Body.DocumentNumber = DocumentNumber;
            inValue.Body.INN = INN;
            SPSClientServiceProxy.SPSClientServiceReference.GetCertificatesRequisitesResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).GetCertificatesRequisites(inValue);
            return retVal.Body.GetCertificatesRequisitesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificateRequestResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.GetDataForCertificateRequest(SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificateRequestRequest request) {
            return base.Channel.GetDataForCertificateRequest(request);
        }
        
        public string GetDataForCertificateRequest(string DocumentNumber, string LastName, string FirstName, string SecondName) {
            SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificateRequestRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificateRequestRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificateRequestRequestBody();
            inValue.Body.DocumentNumber = DocumentNumber;
            inValue.Body.LastName = LastName;
            inValue.Body.FirstName = FirstName;
            inValue.Body.SecondName = SecondName;
            SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificateRequestResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).GetDataForCertificateRequest(inValue);
            return retVal.Body.GetDataForCertificateRequestResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.SaveCertificateRequestResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.SaveCertificateRequest(SPSClientServiceProxy.SPSClientServiceReference.SaveCertificateRequestRequest request) {
            return base.Channel.SaveCertificateRequest(request);
        }
        
        public byte[] SaveCertificateRequest(string Request) {
            SPSClientServiceProxy.SPSClientServiceReference.SaveCertificateRequestRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.SaveCertificateRequestRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.SaveCertificateRequestRequestBody();
            inValue.Body.Request = Request;
            SPSClientServiceProxy.SPSClientServiceReference.SaveCertificateRequestResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).SaveCertificateRequest(inValue);
            return retVal.Body.SaveCertificateRequestResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.GetCertificateForClientResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.GetCertificateForClient(SPSClientServiceProxy.SPSClientServiceReference.GetCertificateForClientRequest request) {
            return base.Channel.GetCertificateForClient(request);
        }
        
        public byte[] GetCertificateForClient(string Request) {
            SPSClientServiceProxy.SPSClientServiceReference.GetCertificateForClientRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.GetCertificateForClientRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.GetCertificateForClientRequestBody();
            inValue.Body.Request = Request;
            SPSClientServiceProxy.SPSClientServiceReference.GetCertificateForClientResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).GetCertificateForClient(inValue);
            return retVal.Body.GetCertificateForClientResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.SignDocumentsResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.SignDocuments(SPSClientServiceProxy.SPSClientServiceReference.SignDocumentsRequest request) {
            return base.Channel.SignDocuments(request);
        }
        
        public byte[] SignDocuments(byte[] Documents) {
            SPSClientServiceProxy.SPSClientServiceReference.SignDocumentsRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.SignDocumentsRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.SignDocumentsRequestBody();
            inValue.Body.Documents = Documents;
            SPSClientServiceProxy.SPSClientServiceReference.SignDocumentsResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).SignDocuments(inValue);
            return retVal.Body.SignDocumentsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificate2Response SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.GetDataForCertificate2(SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificate2Request request) {
            return base.Channel.GetDataForCertificate2(request);
        }
        
        public string GetDataForCertificate2(string DocumentNumber) {
            SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificate2Request inValue = new SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificate2Request();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificate2RequestBody();
            inValue.Body.DocumentNumber = DocumentNumber;
            SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificate2Response retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).GetDataForCertificate2(inValue);
            return retVal.Body.GetDataForCertificate2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificate3Response SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.GetDataForCertificate3(SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificate3Request request) {
            return base.Channel.GetDataForCertificate3(request);
        }
        
        public string GetDataForCertificate3(string DocumentNumber) {
            SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificate3Request inValue = new SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificate3Request();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificate3RequestBody();
            inValue.Body.DocumentNumber = DocumentNumber;
            SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificate3Response retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).GetDataForCertificate3(inValue);
            return retVal.Body.GetDataForCertificate3Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.GetCRMClientVersionResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.GetCRMClientVersion(SPSClientServiceProxy.SPSClientServiceReference.GetCRMClientVersionRequest request) {
            return base.Channel.GetCRMClientVersion(request);
        }
        
        public string GetCRMClientVersion() {
            SPSClientServiceProxy.SPSClientServiceReference.GetCRMClientVersionRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.GetCRMClientVersionRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.GetCRMClientVersionRequestBody();
            SPSClientServiceProxy.SPSClientServiceReference.GetCRMClientVersionResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).GetCRMClientVersion(inValue);
            return retVal.Body.GetCRMClientVersionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificateResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.GetDataForCertificate(SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificateRequest request) {
            return base.Channel.GetDataForCertificate(request);
        }
        
        public SPSClientServiceProxy.SPSClientServiceReference.ArrayOfString GetDataForCertificate(string DocumentNumber) {
            SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificateRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificateRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificateRequestBody();
            inValue.Body.DocumentNumber = DocumentNumber;
            SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificateResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).GetDataForCertificate(inValue);
            return retVal.Body.GetDataForCertificateResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.GetContractResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.GetContract(SPSClientServiceProxy.SPSClientServiceReference.GetContractRequest request) {
            return base.Channel.GetContract(request);
        }
        
        public string GetContract(byte[] SignedBytes) {
            SPSClientServiceProxy.SPSClientServiceReference.GetContractRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.GetContractRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.GetContractRequestBody();
            inValue.Body.SignedBytes = SignedBytes;
            SPSClientServiceProxy.SPSClientServiceReference.GetContractResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).GetContract(inValue);
            return retVal.Body.GetContractResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.GetContract2Response SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.GetContract2(SPSClientServiceProxy.SPSClientServiceReference.GetContract2Request request) {
            return base.Channel.GetContract2(request);
        }
        
        public string GetContract2(string InnKpp) {
            SPSClientServiceProxy.SPSClientServiceReference.GetContract2Request inValue = new SPSClientServiceProxy.SPSClientServiceReference.GetContract2Request();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.GetContract2RequestBody();
            inValue.Body.InnKpp = InnKpp;
            SPSClientServiceProxy.SPSClientServiceReference.GetContract2Response retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).GetContract2(inValue);
            return retVal.Body.GetContract2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.CreateInvoiceResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.CreateInvoice(SPSClientServiceProxy.SPSClientServiceReference.CreateInvoiceRequest request) {
            return base.Channel.CreateInvoice(request);
        }
        
        public byte[] CreateInvoice(byte[] zip, bool NeedLISSILicense) {
            SPSClientServiceProxy.SPSClientServiceReference.CreateInvoiceRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.CreateInvoiceRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.CreateInvoiceRequestBody();
            inValue.Body.zip = zip;
            inValue.Body.NeedLISSILicense = NeedLISSILicense;
            SPSClientServiceProxy.SPSClientServiceReference.CreateInvoiceResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).CreateInvoice(inValue);
            return retVal.Body.CreateInvoiceResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.CreateInvoice2Response SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.CreateInvoice2(SPSClientServiceProxy.SPSClientServiceReference.CreateInvoice2Request request) {
            return base.Channel.CreateInvoice2(request);
        }
        
        public byte[] CreateInvoice2(byte[] zip, bool InvoiceOnly, bool NeedLISSILicense) {
            SPSClientServiceProxy.SPSClientServiceReference.CreateInvoice2Request inValue = new SPSClientServiceProxy.SPSClientServiceReference.CreateInvoice2Request();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.CreateInvoice2RequestBody();
            inValue.Body.zip = zip;
            inValue.Body.InvoiceOnly = InvoiceOnly;
            inValue.Body.NeedLISSILicense = NeedLISSILicense;
            SPSClientServiceProxy.SPSClientServiceReference.CreateInvoice2Response retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).CreateInvoice2(inValue);
            return retVal.Body.CreateInvoice2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.CreateInvoice3Response SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.CreateInvoice3(SPSClientServiceProxy.SPSClientServiceReference.CreateInvoice3Request request) {
            return base.Channel.CreateInvoice3(request);
        }
        
        public byte[] CreateInvoice3(byte[] zip, bool InvoiceOnly, bool NeedLISSILicense) {
            SPSClientServiceProxy.SPSClientServiceReference.CreateInvoice3Request inValue = new SPSClientServiceProxy.SPSClientServiceReference.CreateInvoice3Request();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.CreateInvoice3RequestBody();
            inValue.Body.zip = zip;
            inValue.Body.InvoiceOnly = InvoiceOnly;
            inValue.Body.NeedLISSILicense = NeedLISSILicense;
            SPSClientServiceProxy.SPSClientServiceReference.CreateInvoice3Response retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).CreateInvoice3(inValue);
            return retVal.Body.CreateInvoice3Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.GetPRIBEVIOReestrNumberResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.GetPRIBEVIOReestrNumber(SPSClientServiceProxy.SPSClientServiceReference.GetPRIBEVIOReestrNumberRequest request) {
            return base.Channel.GetPRIBEVIOReestrNumber(request);
        }
        
        public string GetPRIBEVIOReestrNumber(string thumbprint) {
            SPSClientServiceProxy.SPSClientServiceReference.GetPRIBEVIOReestrNumberRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.GetPRIBEVIOReestrNumberRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.GetPRIBEVIOReestrNumberRequestBody();
            inValue.Body.thumbprint = thumbprint;
            SPSClientServiceProxy.SPSClientServiceReference.GetPRIBEVIOReestrNumberResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).GetPRIBEVIOReestrNumber(inValue);
            return retVal.Body.GetPRIBEVIOReestrNumberResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.GetPRIBEVIOReestrNumberForTestResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.GetPRIBEVIOReestrNumberForTest(SPSClientServiceProxy.SPSClientServiceReference.GetPRIBEVIOReestrNumberForTestRequest request) {
            return base.Channel.GetPRIBEVIOReestrNumberForTest(request);
        }
        
        public string GetPRIBEVIOReestrNumberForTest(string thumbprint) {
            SPSClientServiceProxy.SPSClientServiceReference.GetPRIBEVIOReestrNumberForTestRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.GetPRIBEVIOReestrNumberForTestRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.GetPRIBEVIOReestrNumberForTestRequestBody();
            inValue.Body.thumbprint = thumbprint;
            SPSClientServiceProxy.SPSClientServiceReference.GetPRIBEVIOReestrNumberForTestResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).GetPRIBEVIOReestrNumberForTest(inValue);
            return retVal.Body.GetPRIBEVIOReestrNumberForTestResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.CheckPRIBEVIOReestrNumberResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.CheckPRIBEVIOReestrNumber(SPSClientServiceProxy.SPSClientServiceReference.CheckPRIBEVIOReestrNumberRequest request) {
            return base.Channel.CheckPRIBEVIOReestrNumber(request);
        }
        
        public bool CheckPRIBEVIOReestrNumber(byte[] certificate, string pribevio) {
            SPSClientServiceProxy.SPSClientServiceReference.CheckPRIBEVIOReestrNumberRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.CheckPRIBEVIOReestrNumberRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.CheckPRIBEVIOReestrNumberRequestBody();
            inValue.Body.certificate = certificate;
            inValue.Body.pribevio = pribevio;
            SPSClientServiceProxy.SPSClientServiceReference.CheckPRIBEVIOReestrNumberResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).CheckPRIBEVIOReestrNumber(inValue);
            return retVal.Body.CheckPRIBEVIOReestrNumberResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.SearchSNILSResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.SearchSNILS(SPSClientServiceProxy.SPSClientServiceReference.SearchSNILSRequest request) {
            return base.Channel.SearchSNILS(request);
        }
        
        public SPSClientServiceProxy.SPSClientServiceReference.SNILSInfo[] SearchSNILS(string thumbprints) {
            SPSClientServiceProxy.SPSClientServiceReference.SearchSNILSRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.SearchSNILSRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.SearchSNILSRequestBody();
            inValue.Body.thumbprints = thumbprints;
            SPSClientServiceProxy.SPSClientServiceReference.SearchSNILSResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).SearchSNILS(inValue);
            return retVal.Body.SearchSNILSResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.SetSNILSResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.SetSNILS(SPSClientServiceProxy.SPSClientServiceReference.SetSNILSRequest request) {
            return base.Channel.SetSNILS(request);
        }
        
        public void SetSNILS(string thumbprint, string snils, string organizationUnit, byte[] signedBytes) {
            SPSClientServiceProxy.SPSClientServiceReference.SetSNILSRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.SetSNILSRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.SetSNILSRequestBody();
            inValue.Body.thumbprint = thumbprint;
            inValue.Body.snils = snils;
            inValue.Body.organizationUnit = organizationUnit;
            inValue.Body.signedBytes = signedBytes;
            ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).SetSNILS(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.NeedQualifiedCertificateResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.NeedQualifiedCertificate(SPSClientServiceProxy.SPSClientServiceReference.NeedQualifiedCertificateRequest request) {
            return base.Channel.NeedQualifiedCertificate(request);
        }
        
        public SPSClientServiceProxy.SPSClientServiceReference.ArrayOfString NeedQualifiedCertificate(SPSClientServiceProxy.SPSClientServiceReference.ArrayOfString thumbprints) {
            SPSClientServiceProxy.SPSClientServiceReference.NeedQualifiedCertificateRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.NeedQualifiedCertificateRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.NeedQualifiedCertificateRequestBody();
            inValue.Body.thumbprints = thumbprints;
            SPSClientServiceProxy.SPSClientServiceReference.NeedQualifiedCertificateResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).NeedQualifiedCertificate(inValue);
            return retVal.Body.NeedQualifiedCertificateResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.NeedQualifiedCertificateFEResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.NeedQualifiedCertificateFE(SPSClientServiceProxy.SPSClientServiceReference.NeedQualifiedCertificateFERequest request) {
            return base.Channel.NeedQualifiedCertificateFE(request);
        }
        
        public SPSClientServiceProxy.SPSClientServiceReference.ArrayOfString NeedQualifiedCertificateFE(SPSClientServiceProxy.SPSClientServiceReference.ArrayOfString thumbprints) {
            SPSClientServiceProxy.SPSClientServiceReference.NeedQualifiedCertificateFERequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.NeedQualifiedCertificateFERequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.NeedQualifiedCertificateFERequestBody();
            inValue.Body.thumbprints = thumbprints;
            SPSClientServiceProxy.SPSClientServiceReference.NeedQualifiedCertificateFEResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).NeedQualifiedCertificateFE(inValue);
            return retVal.Body.NeedQualifiedCertificateFEResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.GetDataForQualifiedCertificateResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.GetDataForQualifiedCertificate(SPSClientServiceProxy.SPSClientServiceReference.GetDataForQualifiedCertificateRequest request) {
            return base.Channel.GetDataForQualifiedCertificate(request);
        }
        
        public string GetDataForQualifiedCertificate(string thumbprint) {
            SPSClientServiceProxy.SPSClientServiceReference.GetDataForQualifiedCertificateRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.GetDataForQualifiedCertificateRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.GetDataForQualifiedCertificateRequestBody();
            inValue.Body.thumbprint = thumbprint;
            SPSClientServiceProxy.SPSClientServiceReference.GetDataForQualifiedCertificateResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).GetDataForQualifiedCertificate(inValue);
            return retVal.Body.GetDataForQualifiedCertificateResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.GetDataForQualifiedCertificateFEResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.GetDataForQualifiedCertificateFE(SPSClientServiceProxy.SPSClientServiceReference.GetDataForQualifiedCertificateFERequest request) {
            return base.Channel.GetDataForQualifiedCertificateFE(request);
        }
        
        public string GetDataForQualifiedCertificateFE(string thumbprint) {
            SPSClientServiceProxy.SPSClientServiceReference.GetDataForQualifiedCertificateFERequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.GetDataForQualifiedCertificateFERequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.GetDataForQualifiedCertificateFERequestBody();
            inValue.Body.thumbprint = thumbprint;
            SPSClientServiceProxy.SPSClientServiceReference.GetDataForQualifiedCertificateFEResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).GetDataForQualifiedCertificateFE(inValue);
            return retVal.Body.GetDataForQualifiedCertificateFEResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.CertificateReissueResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.CertificateReissue(SPSClientServiceProxy.SPSClientServiceReference.CertificateReissueRequest request) {
            return base.Channel.CertificateReissue(request);
        }
        
        public byte[] CertificateReissue(string request) {
            SPSClientServiceProxy.SPSClientServiceReference.CertificateReissueRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.CertificateReissueRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.CertificateReissueRequestBody();
            inValue.Body.request = request;
            SPSClientServiceProxy.SPSClientServiceReference.CertificateReissueResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).CertificateReissue(inValue);
            return retVal.Body.CertificateReissueResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.CertificateReissueFEResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.CertificateReissueFE(SPSClientServiceProxy.SPSClientServiceReference.CertificateReissueFERequest request) {
            return base.Channel.CertificateReissueFE(request);
        }
        
        public byte[] CertificateReissueFE(string request) {
            SPSClientServiceProxy.SPSClientServiceReference.CertificateReissueFERequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.CertificateReissueFERequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.CertificateReissueFERequestBody();
            inValue.Body.request = request;
            SPSClientServiceProxy.SPSClientServiceReference.CertificateReissueFEResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).CertificateReissueFE(inValue);
            return retVal.Body.CertificateReissueFEResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateWithSNILSResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.UpdateCertificateWithSNILS(SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateWithSNILSRequest request) {
            return base.Channel.UpdateCertificateWithSNILS(request);
        }
        
        public byte[] UpdateCertificateWithSNILS(string Thumbprint) {
            SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateWithSNILSRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateWithSNILSRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateWithSNILSRequestBody();
            inValue.Body.Thumbprint = Thumbprint;
            SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateWithSNILSResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).UpdateCertificateWithSNILS(inValue);
            return retVal.Body.UpdateCertificateWithSNILSResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateOnServersResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.UpdateCertificateOnServers(SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateOnServersRequest request) {
            return base.Channel.UpdateCertificateOnServers(request);
        }
        
        public void UpdateCertificateOnServers(string Thumbprint) {
            SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateOnServersRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateOnServersRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateOnServersRequestBody();
            inValue.Body.Thumbprint = Thumbprint;
            ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).UpdateCertificateOnServers(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateWithSNILSErrorLogResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.UpdateCertificateWithSNILSErrorLog(SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateWithSNILSErrorLogRequest request) {
            return base.Channel.UpdateCertificateWithSNILSErrorLog(request);
        }
        
        public void UpdateCertificateWithSNILSErrorLog(string Thumbprint, string Message) {
            SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateWithSNILSErrorLogRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateWithSNILSErrorLogRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateWithSNILSErrorLogRequestBody();
            inValue.Body.Thumbprint = Thumbprint;
            inValue.Body.Message = Message;
            ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).UpdateCertificateWithSNILSErrorLog(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.GetAbonentDataResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.GetAbonentData(SPSClientServiceProxy.SPSClientServiceReference.GetAbonentDataRequest request) {
            return base.Channel.GetAbonentData(request);
        }
        
        public SPSClientServiceProxy.SPSClientServiceReference.AbonentData GetAbonentData(string thumbprint) {
            SPSClientServiceProxy.SPSClientServiceReference.GetAbonentDataRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.GetAbonentDataRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.GetAbonentDataRequestBody();
            inValue.Body.thumbprint = thumbprint;
            SPSClientServiceProxy.SPSClientServiceReference.GetAbonentDataResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).GetAbonentData(inValue);
            return retVal.Body.GetAbonentDataResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.AnalyticsAccessResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.AnalyticsAccess(SPSClientServiceProxy.SPSClientServiceReference.AnalyticsAccessRequest request) {
            return base.Channel.AnalyticsAccess(request);
        }
        
        public SPSClientServiceProxy.SPSClientServiceReference.ArrayOfBoolean AnalyticsAccess(SPSClientServiceProxy.SPSClientServiceReference.ArrayOfString thumbprint) {
            SPSClientServiceProxy.SPSClientServiceReference.AnalyticsAccessRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.AnalyticsAccessRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.AnalyticsAccessRequestBody();
            inValue.Body.thumbprint = thumbprint;
            SPSClientServiceProxy.SPSClientServiceReference.AnalyticsAccessResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).AnalyticsAccess(inValue);
            return retVal.Body.AnalyticsAccessResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.IsFreeRegistrationsPricelistResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.IsFreeRegistrationsPricelist(SPSClientServiceProxy.SPSClientServiceReference.IsFreeRegistrationsPricelistRequest request) {
            return base.Channel.IsFreeRegistrationsPricelist(request);
        }
        
        public bool IsFreeRegistrationsPricelist(string thumbprint) {
            SPSClientServiceProxy.SPSClientServiceReference.IsFreeRegistrationsPricelistRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.IsFreeRegistrationsPricelistRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.IsFreeRegistrationsPricelistRequestBody();
            inValue.Body.thumbprint = thumbprint;
            SPSClientServiceProxy.SPSClientServiceReference.IsFreeRegistrationsPricelistResponse retVal = ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).IsFreeRegistrationsPricelist(inValue);
            return retVal.Body.IsFreeRegistrationsPricelistResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.SendCertsSignatureResponse SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.SendCertsSignature(SPSClientServiceProxy.SPSClientServiceReference.SendCertsSignatureRequest request) {
            return base.Channel.SendCertsSignature(request);
        }
        
        public void SendCertsSignature(string DocumentNumber, byte[] certsSignature) {
            SPSClientServiceProxy.SPSClientServiceReference.SendCertsSignatureRequest inValue = new SPSClientServiceProxy.SPSClientServiceReference.SendCertsSignatureRequest();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.SendCertsSignatureRequestBody();
            inValue.Body.DocumentNumber = DocumentNumber;
            inValue.Body.certsSignature = certsSignature;
            ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).SendCertsSignature(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SPSClientServiceProxy.SPSClientServiceReference.Nds18Response SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap.Nds18(SPSClientServiceProxy.SPSClientServiceReference.Nds18Request request) {
            return base.Channel.Nds18(request);
        }
        
        public void Nds18(string DocumentNumber) {
            SPSClientServiceProxy.SPSClientServiceReference.Nds18Request inValue = new SPSClientServiceProxy.SPSClientServiceReference.Nds18Request();
            inValue.Body = new SPSClientServiceProxy.SPSClientServiceReference.Nds18RequestBody();
            inValue.Body.DocumentNumber = DocumentNumber;
            ((SPSClientServiceProxy.SPSClientServiceReference.SPSClientServiceSoap)(this)).Nds18(inValue);
        }
    }
}
