// Data contracts, service contract and client of the TechnicalSupportService reference: the members that its callers use.
namespace LANBEREL.TechnicalSupportServiceProxy.TechnicalSupportServiceReference {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LetterAttachmentInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.TechnicalSupport")]
    public partial class LetterAttachmentInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] Content { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="TechnicalSupportServiceReference.ITechnicalSupportService")]
    public interface ITechnicalSupportService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITechnicalSupportService/SendLetterToSupport", ReplyAction="http://tempuri.org/ITechnicalSupportService/SendLetterToSupportResponse")]
        void SendLetterToSupport(string inn, string contact, string phone, string text, LetterAttachmentInfo[] attachments, string email);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class TechnicalSupportServiceClient : System.ServiceModel.ClientBase<LANBEREL.TechnicalSupportServiceProxy.TechnicalSupportServiceReference.ITechnicalSupportService>, LANBEREL.TechnicalSupportServiceProxy.TechnicalSupportServiceReference.ITechnicalSupportService {
        
        public TechnicalSupportServiceClient() {
        }
        
        public TechnicalSupportServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public void SendLetterToSupport(string inn, string contact, string phone, string text, LetterAttachmentInfo[] attachments, string email) { base.Channel.SendLetterToSupport(inn, contact, phone, text, attachments, email); }
    }
}
