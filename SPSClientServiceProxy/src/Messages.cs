// Message and data contracts of the SPSClientService reference: the members that the proxy and its callers use.
namespace SPSClientServiceProxy.SPSClientServiceReference {
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateSalesContractTax2Request {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateSalesContractTax2", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.UpdateSalesContractTax2RequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateSalesContractTax2Response {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateSalesContractTax2Response", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.UpdateSalesContractTax2ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class UpdateSalesContractTax2RequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string Requests;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class UpdateSalesContractTax2ResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public byte[] UpdateSalesContractTax2Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IsSelfCompletionContractRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsSelfCompletionContract", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.IsSelfCompletionContractRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IsSelfCompletionContractResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsSelfCompletionContractResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.IsSelfCompletionContractResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class IsSelfCompletionContractRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string DocumentNumber;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class IsSelfCompletionContractResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)] public bool IsSelfCompletionContractResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IsRemoteCertsIssueContractRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsRemoteCertsIssueContract", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.IsRemoteCertsIssueContractRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IsRemoteCertsIssueContractResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsRemoteCertsIssueContractResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.IsRemoteCertsIssueContractResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class IsRemoteCertsIssueContractRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string DocumentNumber;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class IsRemoteCertsIssueContractResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)] public bool IsRemoteCertsIssueContractResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendSMSCodeRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendSMSCode", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.SendSMSCodeRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendSMSCodeResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendSMSCodeResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.SendSMSCodeResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class SendSMSCodeRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string DocumentNumber;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)] public string LastName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)] public string FirstName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)] public string SecondName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)] public string MessagePattern;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class SendSMSCodeResponseBody { }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CheckSMSCodeRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CheckSMSCode", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.CheckSMSCodeRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CheckSMSCodeResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CheckSMSCodeResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.CheckSMSCodeResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class CheckSMSCodeRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string DocumentNumber;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)] public string LastName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)] public string FirstName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)] public string SecondName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)] public string code;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class CheckSMSCodeResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)] public bool CheckSMSCodeResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCertificatesRequisitesRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCertificatesRequisites", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetCertificatesRequisitesRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCertificatesRequisitesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCertificatesRequisitesResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetCertificatesRequisitesResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetCertificatesRequisitesRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string DocumentNumber;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)] public string INN;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetCertificatesRequisitesResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string GetCertificatesRequisitesResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDataForCertificateRequestRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDataForCertificateRequest", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificateRequestRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDataForCertificateRequestResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDataForCertificateRequestResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificateRequestResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetDataForCertificateRequestRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string DocumentNumber;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)] public string LastName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)] public string FirstName;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)] public string SecondName;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetDataForCertificateRequestResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string GetDataForCertificateRequestResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveCertificateRequestRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SaveCertificateRequest", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.SaveCertificateRequestRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveCertificateRequestResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SaveCertificateRequestResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.SaveCertificateRequestResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class SaveCertificateRequestRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string Request;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class SaveCertificateRequestResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public byte[] SaveCertificateRequestResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCertificateForClientRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCertificateForClient", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetCertificateForClientRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCertificateForClientResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCertificateForClientResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetCertificateForClientResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetCertificateForClientRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string Request;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetCertificateForClientResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public byte[] GetCertificateForClientResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SignDocumentsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SignDocuments", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.SignDocumentsRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SignDocumentsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SignDocumentsResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.SignDocumentsResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class SignDocumentsRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public byte[] Documents;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class SignDocumentsResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public byte[] SignDocumentsResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDataForCertificate2Request {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDataForCertificate2", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificate2RequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDataForCertificate2Response {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDataForCertificate2Response", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificate2ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetDataForCertificate2RequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string DocumentNumber;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetDataForCertificate2ResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string GetDataForCertificate2Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDataForCertificate3Request {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDataForCertificate3", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificate3RequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDataForCertificate3Response {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDataForCertificate3Response", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificate3ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetDataForCertificate3RequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string DocumentNumber;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetDataForCertificate3ResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string GetDataForCertificate3Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCRMClientVersionRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCRMClientVersion", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetCRMClientVersionRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCRMClientVersionResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCRMClientVersionResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetCRMClientVersionResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetCRMClientVersionRequestBody { }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetCRMClientVersionResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string GetCRMClientVersionResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDataForCertificateRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDataForCertificate", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificateRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDataForCertificateResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDataForCertificateResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetDataForCertificateResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetDataForCertificateRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string DocumentNumber;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetDataForCertificateResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public ArrayOfString GetDataForCertificateResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContractRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetContract", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetContractRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContractResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetContractResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetContractResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetContractRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public byte[] SignedBytes;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetContractResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string GetContractResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContract2Request {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetContract2", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetContract2RequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetContract2Response {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetContract2Response", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetContract2ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetContract2RequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string InnKpp;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetContract2ResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string GetContract2Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateInvoiceRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateInvoice", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.CreateInvoiceRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateInvoiceResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateInvoiceResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.CreateInvoiceResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class CreateInvoiceRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public byte[] zip;
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)] public bool NeedLISSILicense;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class CreateInvoiceResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public byte[] CreateInvoiceResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateInvoice2Request {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateInvoice2", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.CreateInvoice2RequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateInvoice2Response {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateInvoice2Response", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.CreateInvoice2ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class CreateInvoice2ResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public byte[] CreateInvoice2Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateInvoice3Request {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateInvoice3", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.CreateInvoice3RequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateInvoice3Response {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateInvoice3Response", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.CreateInvoice3ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class CreateInvoice3ResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public byte[] CreateInvoice3Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPRIBEVIOReestrNumberRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPRIBEVIOReestrNumber", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetPRIBEVIOReestrNumberRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPRIBEVIOReestrNumberResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPRIBEVIOReestrNumberResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetPRIBEVIOReestrNumberResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetPRIBEVIOReestrNumberRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string thumbprint;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetPRIBEVIOReestrNumberResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string GetPRIBEVIOReestrNumberResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPRIBEVIOReestrNumberForTestRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPRIBEVIOReestrNumberForTest", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetPRIBEVIOReestrNumberForTestRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPRIBEVIOReestrNumberForTestResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPRIBEVIOReestrNumberForTestResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetPRIBEVIOReestrNumberForTestResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetPRIBEVIOReestrNumberForTestRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string thumbprint;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetPRIBEVIOReestrNumberForTestResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string GetPRIBEVIOReestrNumberForTestResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CheckPRIBEVIOReestrNumberRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CheckPRIBEVIOReestrNumber", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.CheckPRIBEVIOReestrNumberRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CheckPRIBEVIOReestrNumberResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CheckPRIBEVIOReestrNumberResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.CheckPRIBEVIOReestrNumberResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class CheckPRIBEVIOReestrNumberResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)] public bool CheckPRIBEVIOReestrNumberResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SearchSNILSRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SearchSNILS", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.SearchSNILSRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SearchSNILSResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SearchSNILSResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.SearchSNILSResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class SearchSNILSRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string thumbprints;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class SearchSNILSResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public SNILSInfo[] SearchSNILSResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetSNILSRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetSNILS", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.SetSNILSRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetSNILSResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetSNILSResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.SetSNILSResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class SetSNILSResponseBody { }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class NeedQualifiedCertificateRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="NeedQualifiedCertificate", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.NeedQualifiedCertificateRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class NeedQualifiedCertificateResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="NeedQualifiedCertificateResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.NeedQualifiedCertificateResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class NeedQualifiedCertificateRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public ArrayOfString thumbprints;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class NeedQualifiedCertificateResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public ArrayOfString NeedQualifiedCertificateResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class NeedQualifiedCertificateFERequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="NeedQualifiedCertificateFE", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.NeedQualifiedCertificateFERequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class NeedQualifiedCertificateFEResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="NeedQualifiedCertificateFEResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.NeedQualifiedCertificateFEResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class NeedQualifiedCertificateFERequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public ArrayOfString thumbprints;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class NeedQualifiedCertificateFEResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public ArrayOfString NeedQualifiedCertificateFEResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDataForQualifiedCertificateRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDataForQualifiedCertificate", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetDataForQualifiedCertificateRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDataForQualifiedCertificateResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDataForQualifiedCertificateResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetDataForQualifiedCertificateResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetDataForQualifiedCertificateRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string thumbprint;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetDataForQualifiedCertificateResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string GetDataForQualifiedCertificateResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDataForQualifiedCertificateFERequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDataForQualifiedCertificateFE", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetDataForQualifiedCertificateFERequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDataForQualifiedCertificateFEResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDataForQualifiedCertificateFEResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetDataForQualifiedCertificateFEResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetDataForQualifiedCertificateFERequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string thumbprint;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetDataForQualifiedCertificateFEResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string GetDataForQualifiedCertificateFEResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CertificateReissueRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CertificateReissue", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.CertificateReissueRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CertificateReissueResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CertificateReissueResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.CertificateReissueResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class CertificateReissueRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string request;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class CertificateReissueResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public byte[] CertificateReissueResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CertificateReissueFERequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CertificateReissueFE", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.CertificateReissueFERequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CertificateReissueFEResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CertificateReissueFEResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.CertificateReissueFEResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class CertificateReissueFERequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string request;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class CertificateReissueFEResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public byte[] CertificateReissueFEResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateCertificateWithSNILSRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateCertificateWithSNILS", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateWithSNILSRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateCertificateWithSNILSResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateCertificateWithSNILSResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateWithSNILSResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class UpdateCertificateWithSNILSRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string Thumbprint;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class UpdateCertificateWithSNILSResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public byte[] UpdateCertificateWithSNILSResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateCertificateOnServersRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateCertificateOnServers", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateOnServersRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateCertificateOnServersResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateCertificateOnServersResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateOnServersResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class UpdateCertificateOnServersRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string Thumbprint;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class UpdateCertificateOnServersResponseBody { }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateCertificateWithSNILSErrorLogRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateCertificateWithSNILSErrorLog", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateWithSNILSErrorLogRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateCertificateWithSNILSErrorLogResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateCertificateWithSNILSErrorLogResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.UpdateCertificateWithSNILSErrorLogResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class UpdateCertificateWithSNILSErrorLogRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string Thumbprint;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)] public string Message;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class UpdateCertificateWithSNILSErrorLogResponseBody { }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAbonentDataRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAbonentData", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetAbonentDataRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAbonentDataResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAbonentDataResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.GetAbonentDataResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetAbonentDataRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string thumbprint;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class GetAbonentDataResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public AbonentData GetAbonentDataResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AnalyticsAccessRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AnalyticsAccess", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.AnalyticsAccessRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AnalyticsAccessResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AnalyticsAccessResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.AnalyticsAccessResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class AnalyticsAccessRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public ArrayOfString thumbprint;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class AnalyticsAccessResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public ArrayOfBoolean AnalyticsAccessResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IsFreeRegistrationsPricelistRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsFreeRegistrationsPricelist", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.IsFreeRegistrationsPricelistRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IsFreeRegistrationsPricelistResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsFreeRegistrationsPricelistResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.IsFreeRegistrationsPricelistResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class IsFreeRegistrationsPricelistRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string thumbprint;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class IsFreeRegistrationsPricelistResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)] public bool IsFreeRegistrationsPricelistResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendCertsSignatureRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendCertsSignature", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.SendCertsSignatureRequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendCertsSignatureResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendCertsSignatureResponse", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.SendCertsSignatureResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class SendCertsSignatureRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string DocumentNumber;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)] public byte[] certsSignature;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class SendCertsSignatureResponseBody { }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Nds18Request {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Nds18", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.Nds18RequestBody Body;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Nds18Response {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Nds18Response", Namespace="http://jalrelix.ru/", Order=0)]
        public SPSClientServiceProxy.SPSClientServiceReference.Nds18ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class Nds18RequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string DocumentNumber;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public partial class Nds18ResponseBody { }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://jalrelix.ru/", ItemName="string")]
    public class ArrayOfString : System.Collections.Generic.List<string> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfBoolean", Namespace="http://jalrelix.ru/", ItemName="boolean")]
    public class ArrayOfBoolean : System.Collections.Generic.List<bool> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbonentData", Namespace="http://jalrelix.ru/")]
    public partial class AbonentData : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public SPSClientServiceProxy.SPSClientServiceReference.AbonentAddress Address { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FirstName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FullName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string INN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string LastName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OGRN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OKPO { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string PFRDepartmentCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string PFRDepartmentCode2 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string PFRRegisterNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string PFRRegisterNumber2 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string PRIBEVIOReestrNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string SOSServerAbonentID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string SecondName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ShortName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string TOGSNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbonentAddress", Namespace="http://jalrelix.ru/")]
    public partial class AbonentAddress : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string City { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string District { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Flat { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string House { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Housing { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Locality { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string PostIndex { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Region { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<int> RegionCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Street { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SNILSInfo", Namespace="http://jalrelix.ru/")]
    public partial class SNILSInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
}
