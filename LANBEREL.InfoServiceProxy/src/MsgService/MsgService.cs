namespace LANBEREL.InfoServiceProxy.MsgService
{
    using System.Runtime.Serialization;
    using System;
    using System.ServiceModel;
    using LANBEREL.InfoServiceProxy;
    
    
    /// <summary>Тип клиента.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientType", Namespace="http://schemas.datacontract.org/2004/07/SPS.Utility.Common")]
    public enum ClientType : byte
    {
        
        /// <summary>Неизвестный тип.</summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FE = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GNIVC = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fsgs = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Edo = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Eln = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="MsgService.IMsgService", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IMsgService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/Ping", ReplyAction="http://tempuri.org/IMsgService/PingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/PingStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        void Ping();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/BeginAutheticate", ReplyAction="http://tempuri.org/IMsgService/BeginAutheticateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/BeginAutheticateStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        LANBEREL.InfoServiceProxy.MsgService.ServerAuthInfo BeginAutheticate(string upn, byte[] clientRandom);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/EndAuthenticate", ReplyAction="http://tempuri.org/IMsgService/EndAuthenticateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/EndAuthenticateStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        void EndAuthenticate(byte[] thumbprint, byte[] signature);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/Autheticate", ReplyAction="http://tempuri.org/IMsgService/AutheticateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/AutheticateStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        void Autheticate(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/GetActiveTransfers", ReplyAction="http://tempuri.org/IMsgService/GetActiveTransfersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/GetActiveTransfersStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        long[] GetActiveTransfers(System.ServiceModel.Description.MessageDirection direction);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/CreateTransfer", ReplyAction="http://tempuri.org/IMsgService/CreateTransferResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/CreateTransferStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        long CreateTransfer();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/CreateTransferWithKnownSize", ReplyAction="http://tempuri.org/IMsgService/CreateTransferWithKnownSizeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/CreateTransferWithKnownSizeStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        long CreateTransferWithKnownSize(long knownSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/SetActiveTransfer", ReplyAction="http://tempuri.org/IMsgService/SetActiveTransferResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/SetActiveTransferStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        void SetActiveTransfer(long tranferID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/SendMessage", ReplyAction="http://tempuri.org/IMsgService/SendMessageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/SendMessageStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        void SendMessage(System.IO.Stream stream);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/AppendMessageContent", ReplyAction="http://tempuri.org/IMsgService/AppendMessageContentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/AppendMessageContentStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        void AppendMessageContent(byte[] content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/ReceiveMessageInParts", ReplyAction="http://tempuri.org/IMsgService/ReceiveMessageInPartsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/ReceiveMessageInPartsStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        LANBEREL.InfoServiceProxy.MsgService.ContentDTO ReceiveMessageInParts(long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/ReceiveMessage", ReplyAction="http://tempuri.org/IMsgService/ReceiveMessageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/ReceiveMessageStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        System.IO.Stream ReceiveMessage(long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/GetMessageLength", ReplyAction="http://tempuri.org/IMsgService/GetMessageLengthResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/GetMessageLengthStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        long GetMessageLength();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/CompleteTransfer", ReplyAction="http://tempuri.org/IMsgService/CompleteTransferResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/CompleteTransferStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        void CompleteTransfer(byte[] originalMD5Hash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/GetSingleAbonentByEmail", ReplyAction="http://tempuri.org/IMsgService/GetSingleAbonentByEmailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/GetSingleAbonentByEmailStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        LANBEREL.InfoServiceProxy.MsgService.smAbonentInfo GetSingleAbonentByEmail(string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/GetAbonents", ReplyAction="http://tempuri.org/IMsgService/GetAbonentsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/GetAbonentsStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        LANBEREL.InfoServiceProxy.MsgService.smAbonentInfo[] GetAbonents(int start, int count, string sortColumn, LANBEREL.InfoServiceProxy.MsgService.SortOrder sortOrder, ref bool more);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/GetRecoveryCertificate", ReplyAction="http://tempuri.org/IMsgService/GetRecoveryCertificateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/GetRecoveryCertificateStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        LANBEREL.InfoServiceProxy.MsgService.ManagerCertificate GetRecoveryCertificate(string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/GetCertificateStatus", ReplyAction="http://tempuri.org/IMsgService/GetCertificateStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/GetCertificateStatusStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        LANBEREL.InfoServiceProxy.MsgService.CertificateStatusInfo GetCertificateStatus(byte[] thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/GetAbonentsByEmail", ReplyAction="http://tempuri.org/IMsgService/GetAbonentsByEmailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/GetAbonentsByEmailStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        LANBEREL.InfoServiceProxy.MsgService.smAbonentInfo[] GetAbonentsByEmail(int start, int count, string email, string sortColumn, LANBEREL.InfoServiceProxy.MsgService.SortOrder sortOrder, ref bool more);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/ReceiveTransportContainer", ReplyAction="http://tempuri.org/IMsgService/ReceiveTransportContainerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/ReceiveTransportContainerStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        System.IO.Stream ReceiveTransportContainer(long messageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/ReceiveCertificate", ReplyAction="http://tempuri.org/IMsgService/ReceiveCertificateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/ReceiveCertificateStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        byte[] ReceiveCertificate(string thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/SetClientVersion", ReplyAction="http://tempuri.org/IMsgService/SetClientVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/SetClientVersionStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        [System.ServiceModel.FaultContractAttribute(typeof(LANBEREL.InfoServiceProxy.MsgService.VersionFault), Action="http://tempuri.org/IMsgService/SetClientVersionVersionFaultFault", Name="VersionFault", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
        void SetClientVersion(LANBEREL.InfoServiceProxy.MsgService.ClientType type, string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/HaveNewMessages", ReplyAction="http://tempuri.org/IMsgService/HaveNewMessagesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/HaveNewMessagesStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        bool HaveNewMessages(string email, string thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMsgService/SetCspInfo", ReplyAction="http://tempuri.org/IMsgService/SetCspInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IMsgService/SetCspInfoStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        void SetCspInfo(string cspInfo);
    }
    
    /// <summary>Порядок сортировки.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SortOrder", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public enum SortOrder
    {
        
        /// <summary>Не указано.</summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unspecified = -1,
        
        /// <summary>По возрастанию.</summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ascending = 0,
        
        /// <summary>По убыванию.</summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Descending = 1,
    }
}
