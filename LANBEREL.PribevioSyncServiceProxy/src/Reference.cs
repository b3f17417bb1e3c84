namespace LANBEREL.PribevioSyncServiceProxy.PribevioSyncService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckDocumentState", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pribevio.DAL.Enums")]
    public enum CheckDocumentState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Validate = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentExchangeCategory", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pribevio.DAL.Enums")]
    public enum DocumentExchangeCategory : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Obsolete = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Actual = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentExchangeStatus", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pribevio.DAL.Enums")]
    public enum DocumentExchangeStatus : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Created = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Packed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReportSended = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Done = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUnhandledMessage = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAccepted = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErServerConfirm = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PvsoNoticeReceived = 8,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentHistoryAction", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pribevio.DAL.Enums")]
    public enum DocumentHistoryAction : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserNote = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MarkedAccepted = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MarkedRejected = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentType", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pribevio.DAL.Enums")]
    public enum DocumentType : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pribevio4 = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TicketWithErrors = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ticket = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        P7M = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorDescription = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErServerConfirmation = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RegistryInfo = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        POVED = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IncentivePayments = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PvsoNotice = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PvsoNoticeConfirm = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PvsoResultNoticeConfirm = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReestrPosobPoPogr = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReestrDopOp4Day = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InsuredPerson = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MismatchInfo = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConfirmationRequest = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PaymentStatusNotice = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ChangeElnNotice = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InsuredPersonResponse = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventLife = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventLifeResult = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApproveSocialAssist = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApproveSocialAssistResult = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PaymentStatusRequest = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PaymentStatusResponse = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoticeTerminationRequest = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoticeTerminationResponse = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProactiveError = 28,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PribevioReportingPeriodType", Namespace="http://schemas.datacontract.org/2004/07/FESync.Pribevio.DAL.Enums")]
    public enum PribevioReportingPeriodType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OneQuarter = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HalfYear = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NineMonths = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Year = 12,
    }
}
