#pragma warning disable 1591

namespace LANBEREL.PfrSyncServiceProxy.PfrSyncService {
    /// <summary>
    /// Тип взаимодействия
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ExchangeType", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.DAL.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum ExchangeType : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Information = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PaymentsClarification = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Declaration = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Letter = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CertificateRegistration = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Query = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CoordinationFIOandSNILS = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        reportDoc = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PreRetirementRequest = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EDO = 11,
    }
    
    /// <summary>
    /// Вид документа
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentType", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.DAL.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum DocumentType : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PackageADV = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PackageIS = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Description = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Protocol = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProtocolAttachment = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReceiveConfirm = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Declaration = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeclarationDescription = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorDescription = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorPackageDescription = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RegistrationInfo = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Request = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RequestDescription = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Response = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ResponseAttachment = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Letter = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LetterDescription = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LetterTransportInfo = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LetterAttachment = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PackageDSV = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReestrDSV = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PackageZPF = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PackageZVUK = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AbonentInformationAttachment = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PackageRSV = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentExchangeStartConfirm = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PackageSVV = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PackageNPF = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RejectionNotice = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FixErrorNotice = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReviewResult = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PackageDescription = 255,
    }
    
    /// <summary>
    /// Статусы отправки документов
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentExchangeStatus", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pfr.DAL.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum DocumentExchangeStatus : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Created = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Signed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PacketSended = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConfirmReceived = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProtocolReceived = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TicketSended = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Done = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoneWithErrors = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUnhandledMessage = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 10,
    }
}

#pragma warning restore 1591
