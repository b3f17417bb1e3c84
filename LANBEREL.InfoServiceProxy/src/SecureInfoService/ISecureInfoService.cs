using TORDALOR.Repository;
using TORDALOR.Repository.EDO;

namespace LANBEREL.InfoServiceProxy.SecureInfoService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SecureInfoService.ISecureInfoService")]
    public interface ISecureInfoService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecureInfoService/GetOriginalDocument", ReplyAction="http://tempuri.org/ISecureInfoService/GetOriginalDocumentResponse")]
        byte[] GetOriginalDocument(string messageId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecureInfoService/GetOriginalZipDocument", ReplyAction="http://tempuri.org/ISecureInfoService/GetOriginalZipDocumentResponse")]
        byte[] GetOriginalZipDocument(string messageId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecureInfoService/GetAbonentSettings", ReplyAction="http://tempuri.org/ISecureInfoService/GetAbonentSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/ISecureInfoService/GetAbonentSettingsApplicationExceptionFault" +
            "", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        AbonentSettings GetAbonentSettings(string email, string thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecureInfoService/GetAbonentSettings2", ReplyAction="http://tempuri.org/ISecureInfoService/GetAbonentSettings2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/ISecureInfoService/GetAbonentSettings2ApplicationExceptionFaul" +
            "t", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        [System.ServiceModel.FaultContractAttribute(typeof(AbonentNotFoundException), Action="http://tempuri.org/ISecureInfoService/GetAbonentSettings2AbonentNotFoundExceptionFa" +
            "ult", Name="AbonentNotFoundException", Namespace="http://schemas.datacontract.org/2004/07/TORDALOR.Repository")]
        AbonentSettings[] GetAbonentSettings2(string thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecureInfoService/GetSelfAbonentSettingsByEmail", ReplyAction="http://tempuri.org/ISecureInfoService/GetSelfAbonentSettingsByEmailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AbonentNotFoundException), Action="http://tempuri.org/ISecureInfoService/GetSelfAbonentSettingsByEmailAbonentNotFoundExceptionFa" +
            "ult", Name="AbonentNotFoundException", Namespace="http://schemas.datacontract.org/2004/07/TORDALOR.Repository")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/ISecureInfoService/GetSelfAbonentSettingsByEmailApplicationExce" +
            "ptionFault", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        AbonentSettings GetSelfAbonentSettingsByEmail(string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecureInfoService/GetAbonentSettingsAuthRepresentative", ReplyAction="http://tempuri.org/ISecureInfoService/GetAbonentSettingsAuthRepresentativeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/ISecureInfoService/GetAbonentSettingsAuthRepresentativeApplication" +
            "ExceptionFault", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        AbonentSettings GetAbonentSettingsAuthRepresentative(string email, string thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecureInfoService/GetAbonentSettingsAuthRepresentative2", ReplyAction="http://tempuri.org/ISecureInfoService/GetAbonentSettingsAuthRepresentative2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/ISecureInfoService/GetAbonentSettingsAuthRepresentative2Applicat" +
            "ionExceptionFault", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        [System.ServiceModel.FaultContractAttribute(typeof(AbonentNotFoundException), Action="http://tempuri.org/ISecureInfoService/GetAbonentSettingsAuthRepresentative2Abonent" +
            "NotFoundExceptionFault", Name="AbonentNotFoundException", Namespace="http://schemas.datacontract.org/2004/07/TORDALOR.Repository")]
        AbonentSettings[] GetAbonentSettingsAuthRepresentative2(string thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecureInfoService/GetDeclarationLeft", ReplyAction="http://tempuri.org/ISecureInfoService/GetDeclarationLeftResponse")]
        int GetDeclarationLeft();
    }
}
