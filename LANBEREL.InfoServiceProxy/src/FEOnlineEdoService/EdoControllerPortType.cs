// Service contract of the FEOnlineEdoService reference, as its client calls it.
namespace LANBEREL.InfoServiceProxy.FEOnlineEdoService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:EdoControllerwsdl", ConfigurationName="FEOnlineEdoService.EdoControllerPortType")]
    [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
    public interface EdoControllerPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#login", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string login(string name, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#getSessionState", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        bool getSessionState(string session);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#getFilteredDocumentList", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string[] getFilteredDocumentList(wsEdoFilterConditions condition);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#getDocumentData", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        object getDocumentData(string id, string attribute);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#getInvoiceXML", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string getInvoiceXML(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#getInvoicePDF", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string getInvoicePDF(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#getZippedInvoiceWithSignature", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string getZippedInvoiceWithSignature(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#getZippedInvoicePDF", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string getZippedInvoicePDF(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#GetZippedDocuments", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetZippedDocuments(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#getContractorsList", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        wsContractor[] getContractorsList();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#addContractor", ReplyAction="*")]
        void addContractor(wsAddContractorConditions condition);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#sendRejectedRoamingInvite", ReplyAction="*")]
        void sendRejectedRoamingInvite(wsAddContractorConditions condition);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#sendAcceptedRoamingInvite", ReplyAction="*")]
        void sendAcceptedRoamingInvite(wsAddContractorConditions condition);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#delContractor", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string delContractor(wsAddContractorConditions condition);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#getInvoiceInfo", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        wsInvoiceInfo getInvoiceInfo(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#getInvoiceSenderInfo", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        wsInvoiceSenderInfo getInvoiceSenderInfo(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#sendElaborationNotice", ReplyAction="*")]
        void sendElaborationNotice(string id, string reason);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#getInvoiceIDs", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string[] getInvoiceIDs(string inn, string kpp, string type, System.DateTime fromDate, System.DateTime toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#sendDoc", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string[] sendDoc(wsEdoDoc[] documents, string recipient, string subject, string text);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#sendUpdDocument", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string sendUpdDocument(string document, string edoId, string filename);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#PrintPdfWithSignatures", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string PrintPdfWithSignatures(string docData, string docName, bool signOnEveryPage, bool scaleToFit, wsSignatureStampData[] stampData);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#PrintPdfWithSignatures2", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string PrintPdfWithSignatures2(string docData, string docName, bool signOnEveryPage, bool scaleToFit, wsSignatureStampData[] stampData);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#GetAllStatusDoc", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string[] GetAllStatusDoc();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#GetAllDirectionsDoc", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string[] GetAllDirectionsDoc();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:EdoControllerwsdl#GetAllAttrDoc", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string[] GetAllAttrDoc();
    }
}
