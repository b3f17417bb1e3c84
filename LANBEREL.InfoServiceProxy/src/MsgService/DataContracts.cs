// Data contracts and client of the MsgService reference: the members that the proxy and its callers use.
namespace LANBEREL.InfoServiceProxy.MsgService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerAuthInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class ServerAuthInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="smAbonentInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class smAbonentInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ManagerCertificate", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class ManagerCertificate : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CertificateStatusInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class CertificateStatusInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VersionFault", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class VersionFault : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Message { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContentDTO", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class ContentDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] Content { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public long RemainingBytesCount { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Manager", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model")]
    public partial class Manager : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaxRegistrationItem", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model")]
    public partial class TaxRegistrationItem : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Abonent_TaxDepartment", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model")]
    public partial class Abonent_TaxDepartment : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IRUCRegistration", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model")]
    public partial class IRUCRegistration : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SMSPhone", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model")]
    public partial class SMSPhone : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbonentEmail", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model")]
    public partial class AbonentEmail : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentExchange", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model")]
    public partial class DocumentExchange : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IRUDRegistration", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model")]
    public partial class IRUDRegistration : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDO_Invation", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model")]
    public partial class EDO_Invation : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IONRegistration", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model")]
    public partial class IONRegistration : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Message_To", Namespace="http://schemas.datacontract.org/2004/07/TORDALOR.PostServer.Model")]
    public partial class Message_To : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Tax", Namespace="http://schemas.datacontract.org/2004/07/TORDALOR.PostServer.Model")]
    public partial class Tax : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessingQueueItem", Namespace="http://schemas.datacontract.org/2004/07/TORDALOR.PostServer.Model")]
    public partial class ProcessingQueueItem : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocFlowStatus", Namespace="http://schemas.datacontract.org/2004/07/TORDALOR.PostServer.Model")]
    public partial class DocFlowStatus : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Participant", Namespace="http://schemas.datacontract.org/2004/07/TORDALOR.PostServer.Model")]
    public partial class Participant : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BinaryData", Namespace="http://schemas.datacontract.org/2004/07/TORDALOR.PostServer.Model")]
    public partial class BinaryData : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Binary", Namespace="http://schemas.datacontract.org/2004/07/System.Data.Linq")]
    public partial class Binary : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class MsgServiceClient : System.ServiceModel.ClientBase<LANBEREL.InfoServiceProxy.MsgService.IMsgService>, LANBEREL.InfoServiceProxy.MsgService.IMsgService {
        
        public MsgServiceClient() {
        }
        
        public MsgServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public void Ping() { base.Channel.Ping(); }
        public LANBEREL.InfoServiceProxy.MsgService.ServerAuthInfo BeginAutheticate(string upn, byte[] clientRandom) { return base.Channel.BeginAutheticate(upn, clientRandom); }
        public void EndAuthenticate(byte[] thumbprint, byte[] signature) { base.Channel.EndAuthenticate(thumbprint, signature); }
        public void Autheticate(string userName, string password) { base.Channel.Autheticate(userName, password); }
        public long[] GetActiveTransfers(System.ServiceModel.Description.MessageDirection direction) { return base.Channel.GetActiveTransfers(direction); }
        public long CreateTransfer() { return base.Channel.CreateTransfer(); }
        public long CreateTransferWithKnownSize(long knownSize) { return base.Channel.CreateTransferWithKnownSize(knownSize); }
        public void SetActiveTransfer(long tranferID) { base.Channel.SetActiveTransfer(tranferID); }
        public void SendMessage(System.IO.Stream stream) { base.Channel.SendMessage(stream); }
        public void AppendMessageContent(byte[] content) { base.Channel.AppendMessageContent(content); }
        public LANBEREL.InfoServiceProxy.MsgService.ContentDTO ReceiveMessageInParts(long offset) { return base.Channel.ReceiveMessageInParts(offset); }
        public System.IO.Stream ReceiveMessage(long offset) { return base.Channel.ReceiveMessage(offset); }
        public long GetMessageLength() { return base.Channel.GetMessageLength(); }
        public void CompleteTransfer(byte[] originalMD5Hash) { base.Channel.CompleteTransfer(originalMD5Hash); }
        public LANBEREL.InfoServiceProxy.MsgService.smAbonentInfo GetSingleAbonentByEmail(string email) { return base.Channel.GetSingleAbonentByEmail(email); }
        public LANBEREL.InfoServiceProxy.MsgService.smAbonentInfo[] GetAbonents(int start, int count, string sortColumn, LANBEREL.InfoServiceProxy.MsgService.SortOrder sortOrder, ref bool more) { return base.Channel.GetAbonents(start, count, sortColumn, sortOrder, ref more); }
        public LANBEREL.InfoServiceProxy.MsgService.ManagerCertificate GetRecoveryCertificate(string email) { return base.Channel.GetRecoveryCertificate(email); }
        public LANBEREL.InfoServiceProxy.MsgService.CertificateStatusInfo GetCertificateStatus(byte[] thumbprint) { return base.Channel.GetCertificateStatus(thumbprint); }
        public LANBEREL.InfoServiceProxy.MsgService.smAbonentInfo[] GetAbonentsByEmail(int start, int count, string email, string sortColumn, LANBEREL.InfoServiceProxy.MsgService.SortOrder sortOrder, ref bool more) { return base.Channel.GetAbonentsByEmail(start, count, email, sortColumn, sortOrder, ref more); }
        public System.IO.Stream ReceiveTransportContainer(long messageID) { return base.Channel.ReceiveTransportContainer(messageID); }
        public byte[] ReceiveCertificate(string thumbprint) { return base.Channel.ReceiveCertificate(thumbprint); }
        public void SetClientVersion(LANBEREL.InfoServiceProxy.MsgService.ClientType type, string version) { base.Channel.SetClientVersion(type, version); }
        public bool HaveNewMessages(string email, string thumbprint) { return base.Channel.HaveNewMessages(email, thumbprint); }
        public void SetCspInfo(string cspInfo) { base.Channel.SetCspInfo(cspInfo); }
    }
}
