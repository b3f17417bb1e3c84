namespace LANBEREL.EdoSyncServiceProxy.EdoSyncService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentExchangeStatus", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.DAL.Enums")]
    public enum DocumentExchangeStatus : byte {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Created = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Started = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Finished = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Flags()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentExchangeType", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.DAL.Enums")]
    public enum DocumentExchangeType : byte {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 255,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CommercialInvoice = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Letter = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CorrectionCommercialInvoice = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OuterCommercialInvoice = 8,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OuterTorg = 16,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invitation = 64,
    }

    /// <summary>
    /// Тип документа
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Flags()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentType", Namespace="http://schemas.datacontract.org/2004/07/FESync.Edo.DAL.Enums")]
    public enum DocumentType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CommercialInvoice = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReceiveConfirm = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SendConfirm = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Letter = 8,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteConfirm = 16,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteOfClarification = 32,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Attachment = 64,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteSignReject = 128,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteSignAccept = 256,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CorrectionCommercialInvoice = 512,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteRC = 1024,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PackageRC = 2048,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invitation = 2097152,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CustomerDocument = 4194304,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CorrectionCustomerDocument = 8388608,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SellerDocument = 16777216,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CorrectionSellerDocument = 33554432,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DIS = 200,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JobFlow = 201,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Bailment = 202,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TitleBuer = 203,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TitleCustomer = 204,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cancellation = 205,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TN = 206,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Act = 207,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nonformal = 208,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoteAccept = 209,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TTN = 210,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AktSv = 211,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PaymentOrder = 212,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Contract = 213,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Order = 214,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AktTitleCustomer = 215,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AktTitleExecutor = 216,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KC1 = 217,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KC2 = 218,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KC3 = 219,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Statement = 220,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JobFlowExecutor = 221,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BailmentExecutor = 222,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DOPSeller = 223,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DOPCustomer = 224,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DisSeller = 225,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DisCustomer = 226,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StructureData = 227,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MotpSendConfirm = 228,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MotpReceiveConfirm = 229,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SvRK = 231,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SvZK = 232,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SvISZK = 234,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SvISRK = 235,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PriemMaterialChen = 230,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PriemMateralChenDop = 233,
    }
}
