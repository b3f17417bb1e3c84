using System;
using LANBEREL.Utility.Reflection;
using LANBEREL.Edo.Repository.Resources;
using LANBEREL.Edo.Repository.Attributes;

namespace LANBEREL.Edo.Repository.Enums
{
    /// <summary>
    /// Each member pairs a text code (StringValue) with a display text (EnumDescription). Members
    /// marked UIFilter are tagged for the user interface. Every value is written out, so reordering
    /// members does not change any number.
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum DocumentType
    {
        /// <summary>
        /// Zero is the default of an unset DocumentType, so an unassigned field reads as Unknown.
        /// </summary>
        [StringValue("неизвестно")]
        [EnumDescription("Не указан")]
        Unknown = 0,
                
        /// <summary>
        /// From 1 through 2048, then 2097152 through 33554432, each value is a single bit, so these
        /// members can be told apart by bit tests.
        /// </summary>
        [StringValue("счетФактура")]
        [EnumDescription("Счет-фактура")]
        [UIFilter]
        CommercialInvoice = 1,
        
        [StringValue("подтверждениеПолучения")]
        [EnumDescription("Подтверждение получения")]
        ReceiveConfirm = 2,
        
        [StringValue("подтверждениеОтправки")]
        [EnumDescription("Подтверждение отправки")]
        SendConfirm = 4,
        
        [StringValue("письмо")]
        [EnumDescription("Письмо")]
        Letter = 8,
        
        [StringValue("извещениеОПолучении")]
        [EnumDescription("Извещение о получении абонентом")]
        NoteConfirm = 16,
        
        [StringValue("уведомлениеОбУточнении")]
        [EnumDescription("Уведомление об уточнении")]
        NoteOfClarification = 32,
        
        /// <summary>
        /// One member carries five text codes, told apart by the second argument 1 to 5. So several
        /// text codes all map to Attachment.
        /// </summary>
        [EnumDescription("Вложение")]        
        [StringValue("акт", 1)]
        [StringValue("накладная", 2)]
        [StringValue("договор", 3)]
        [StringValue("счет", 4)]
        [UIFilter]
        [StringValue("приложение", 5)]
        Attachment = 64,
        
        [StringValue("уведомлениеОбОтказеПодп")]
        [EnumDescription("Уведомление об отказе в ответной подписи")]
        NoteSignReject = 128,
        
        [StringValue("извещениеОбОтветнПодп")]
        [EnumDescription("Извещение об ответной подписи документов")]
        NoteSignAccept = 256,
        
        [StringValue("корСчетФактура")]
        [EnumDescription("Корректировочный счет-фактура")]
        [UIFilter]
        CorrectionCommercialInvoice = 512,
        
        [StringValue("квитанцияРЦ")]
        [EnumDescription("Квитанция РЦ")]
        NoteRC = 1024,
        
        [StringValue("пакетРЦ")]
        [EnumDescription("Сообщение РЦ")]
        PackageRC = 2048,
        
        /// <summary>
        /// The jump from 2048 to 2097152 leaves the bits between them unused by any member.
        /// </summary>
        [StringValue("приглашение")]
        [EnumDescription("Приглашение")]
        [UIFilter]
        Invitation = 2097152,
        
        [StringValue("информацияПокупателя")]
        [EnumDescription("Информация покупателя")]
        [UIFilter]
        CustomerDocument = 4194304,
        
        [StringValue("коррИнформацияПокупателя")]
        [EnumDescription("Корректировочная Информация покупателя")]
        [UIFilter]
        CorrectionCustomerDocument=8388608,

        [StringValue("информацияПродавца")]
        [EnumDescription("Информация продавца")]
        [UIFilter]
        SellerDocument=16777216,

        [StringValue("коррИнформацияПродавца")]
        [EnumDescription("Корректировочная Информация продавца")]
        [UIFilter]
        CorrectionSellerDocument=33554432,

        /// <summary>
        /// From 200 through 235 the values are plain sequential numbers, not single bits. For
        /// example 200 is 128 + 64 + 8, the same bits as NoteSignReject, Attachment and Letter. So
        /// bit masks over this enum cannot tell these members apart.
        /// </summary>
        [StringValue("ДИС")]
        [EnumDescription("Документ об изменении стоимости")]
        [UIFilter]
        DIS = 200,

        [StringValue("докПередачаРаботЗаказчик")]
        [EnumDescription("Документ о передаче результатов работ Заказчик")]
        [UIFilter]
        JobFlow = 201,

        [StringValue("докПередачаТоваровПокупатель")]
        [EnumDescription("Документ о передаче товаров при торговых операциях Покупатель")]
        [UIFilter]
        Bailment = 202,

        [StringValue("титулПродавца")]
        [EnumDescription("Титул продавца")]
        [UIFilter]
        TitleBuer = 203,

        [StringValue("титулПокупателя")]
        [EnumDescription("Титул покупателя")]
        TitleCustomer = 204,

        [StringValue("ПОА")]
        [EnumDescription("Предложение об аннулировании")]        
        Cancellation = 205,

        [StringValue("ТН")]
        [EnumDescription("Товарная накладная")]
        [UIFilter]
        TN = 206,

        [StringValue("Акт")]
        [EnumDescription("Акт о выполнении работ (оказании услуг)")]
        [UIFilter]
        Act = 207,

        [StringValue("неформализованный")]
        [EnumDescription("Неформализованный документ")]
        [UIFilter]
        Nonformal = 208,

        [StringValue("уведомлениеОПринятии")]
        [EnumDescription("Уведомление о принятии")]
        NoteAccept = 209,

        [StringValue("ТТН")]
        [EnumDescription("Товарно-транспортная накладная")]
        [UIFilter]
        TTN = 210,

        [StringValue("АктСверки")]
        [EnumDescription("Акт Сверки")]
        [UIFilter]
        AktSv = 211,

        [StringValue("ПлатПоруч")]
        [EnumDescription("Платежное Поручение")]
        [UIFilter]
        PaymentOrder = 212,

        [StringValue("Договор")]
        [EnumDescription("Договор")]
        [UIFilter]
        Contract = 213,

        [StringValue("Заказ")]
        [EnumDescription("Заказ")]
        [UIFilter]
        Order = 214,

        [StringValue("АктТитулЗаказчика")]
        [EnumDescription("Акт о выполнении работ (оказании услуг) – титул заказчика")]
        [UIFilter]
        AktTitleCustomer = 215,

        [StringValue("АктТитулИсполнителя")]
        [EnumDescription("Акт о выполнении работ (оказании услуг) – титул исполнителя")]
        AktTitleExecutor = 216,

        [StringValue("КС-1")]
        [EnumDescription("КС-1")]
        [UIFilter]
        KC1 = 217,
        
        [StringValue("КС-2")]
        [EnumDescription("КС-2")]
        [UIFilter]
        KC2 = 218,
        
        [StringValue("КС-3")]
        [EnumDescription("КС-3")]
        [UIFilter]
        KC3 = 219,
        
        [StringValue("Ведомость")]
        [EnumDescription("Ведомость")]
        [UIFilter]
        Statement = 220,

        [StringValue("докПередачаРаботИсполнитель")]
        [EnumDescription("Документ о передаче результатов работ Исполнитель")]
        [UIFilter]
        JobFlowExecutor = 221,

        [StringValue("докПередачаТоваровПродавец")]
        [EnumDescription("Документ о передаче товаров при торговых операциях Продавец")]
        [UIFilter]
        BailmentExecutor = 222,

        [StringValue("ДОППродавец")]
        [EnumDescription("ДОП Продавец")]
        [UIFilter]
        DOPSeller = 223,

        [StringValue("ДОППокупатель")]
        [EnumDescription("ДОП Покупатель")]
        DOPCustomer = 224,

        [StringValue("КорДИСПродавец")]
        [EnumDescription("ДИС Продавец")]
        [UIFilter]
        DisSeller = 225,

        [StringValue("КорДИСПокупатель")]
        [EnumDescription("ДИС Покупатель")]
        DisCustomer = 226,

        [StringValue("СтруктурированныеДанные")]
        [EnumDescription("Структурированные данные")]
        [UIFilter]
        StructureData = 227,

        [EnumDescription("Подтверждение получения ГИС МТ")]
        [StringValue("подтверждениеОтправкиМОТП")]
        MotpSendConfirm = 228,

        [EnumDescription("Результат обработки в ГИС МТ")]
        [StringValue("подтверждениеПолученияМОТП")]
        MotpReceiveConfirm = 229,

        [EnumDescription("Документ о приемке материальных ценностей")]
        [StringValue("приемМатериальныхЦенностейИРасхождениях")]
        [UIFilter]
        PriemMaterialChen = 230,

        [EnumDescription("Документ, включающий в себя сведения о факте реализации комиссионером (агентом, действующим от собственного имени), товаров комитента (принципала)")]
        [StringValue("СвРК")]
        [UIFilter]
        SvRK = 231,

        [EnumDescription("Документ, включающий в себя сведения о факте закупки комиссионером (агентом, действующим от собственного имени) товаров для комитента (принципала)")]
        [StringValue("СвЗК")]
        [UIFilter]
        SvZK = 232,

        [EnumDescription("Документ о дополнительных сведения по результатам приемки")]
        [StringValue("допСведПоРезультатамПрием")]
        [UIFilter]
        PriemMateralChenDop = 233,

        [EnumDescription("Документ, включающий в себя сведения о согласии (факте уведомления) покупателя на изменение стоимости товаров, ранее приобретенных для комитента (принципала) комиссионером (агентом, действующим от собственного имени)")]
        [StringValue("СвИСЗК")]
        [UIFilter]
        SvISZK = 234,

        [EnumDescription("Документ, включающий в себя сведения о согласии (факте уведомления) покупателя на изменение стоимости товаров комитента (принципала), ранее реализованных покупателю комиссионером (агентом, действующим от собственного имени)")]
        [StringValue("СвИСРК")]
        [UIFilter]
        SvISRK = 235,

        Acceptance = 33554433,

        ActStorno = 33554434,

        ActVypPrivatConsumer = 33554435,

        Bill = 33554436,

        BillOnEmployeeDefinition = 33554437,

        BillOnProduct = 33554438,

        BusinessCard = 33554439,

        CDDA = 33554440,

        CancellationPT = 33554441,

        ConfirmationCancellation = 33554442,

        CorInvoiceContr = 33554443,

        CorrectPiDocument = 33554444,

        CorrectionInvoice = 33554445,

        CorrectionInvoiceVAT2019 = 33554446,

        CorrectionUAV2019 = 33554447,

        CustomerInvoice = 33554448,

        CustomerInvoiceADopxXml = 33554449,

        CustomerInvoiceRevision1 = 33554450,

        Debtor = 33554451,

        DkvKkorFormN = 33554452,

        DkvKkorFormT = 33554453,

        DkvVip = 33554454,

        DkvVipFormN = 33554455,

        DkvVipFormT = 33554456,

        DocNonformalized_nt = 33554457,

        DocReceivedServicesWorksRights = 33554458,

        EXTENSION_MOTP = 33554459,

        ErrorDocSchfactTitle = 33554460,

        FACTURAPG = 33554461,

        FileError = 33554462,

        INVOICE = 33554463,

        ImproveEstimateParnterInfo = 33554464,

        ImprovementOfEstimatedUPDInvoiceCorrection = 33554465,

        Invoice = 33554466,

        InvoiceCorrectionRevision = 33554467,

        InvoiceCustomer = 33554468,

        InvoiceSeller = 33554469,

        InvoiceVAT = 33554470,

        InvoiceVAT2019 = 33554471,

        InvoiceVAT2021 = 33554472,

        InvoiceVAT5128 = 33554473,

        InvoiceVATCorrection2021 = 33554474,

        IzvKor = 33554475,


        KorActStorno = 33554477,

        KorDkvVipFormN = 33554478,

        KorDkvVipFormT = 33554479,

        KorSchetStornoKc = 33554480,

        LetterAnnulmentInvoice = 33554481,

        LetterCancel = 33554482,

        NoteClarificationOfDocument = 33554483,




        Redefinition = 33554487,

        RejectCancellation = 33554488,

        SChFakt = 33554489,

        SFakt = 33554490,

        SchetStorno = 33554491,

        SchetStornoKc = 33554492,

        SellerCorrectionDocument = 33554493,

        SellerInvoice = 33554494,

        SellerInvoiceADopxXml = 33554495,

        SellerInvoiceRevision1 = 33554496,

        SellerTitle = 33554497,

        SellerTitleToBuyerStatement = 33554498,

        SellerUPDCorrectionDocument = 33554499,

        SfDop = 33554500,

        SfDopSchfActExecutor = 33554501,

        Torg12XmlINVEDX = 33554502,

        Torg12XmlSchfDopEDX = 33554503,

        Tovtorgpr = 33554504,

        UNSTRUCTURED_DOCUMENT = 33554505,

        UPD = 33554506,

        UPDCustomer = 33554507,

        UPDSeller = 33554508,

        UPD_1175014_501 = 33554509,

        UPD_1175015_501 = 33554510,

        UniversalCorrectionDocument = 33554511,

        UniversalTransferDocument = 33554512,

        UniversalUPDCorrectionDocument = 33554513,

        XmlInvBuyerAddInfRev1_995 = 33554514,

        XmlInvBuyerRev1_995 = 33554515,

        XmlInvBuyerRev1_995MChD = 33554516,

        XmlInvBuyerRev2_995 = 33554517,

        XmlInvSellerAddInfRev1_995 = 33554518,

        XmlInvSellerAddInfRev2_995 = 33554519,

        XmlInvSellerRev1_995 = 33554520,

        XmlInvSellerRev1_995MChD = 33554521,

        XmlInvSellerRev2_995 = 33554522,

        XmlInvSellerRev2_995MChD = 33554523,

        ДокументПолученияУведомленияПеречняУточнения = 33554524,
        DocPrincipalSeller = 33554525,
        OutwardForm = 33554526,
        DocInviteSeller = 33554527,
        AdditionSeller = 33554528,
        DocListSeller = 33554529,
        DocClosingAgrSeller = 33554530,
        DocOpeningAgrSeller = 33554531,
        CorrectionAdditionSeller = 33554532,
        CorrectionListSeller = 33554533,
        CorrectionOpenAgrSeller = 33554534,
        CorrectionCloseAgrSeller = 33554535,
        Ukd = 33554536,
        Ukd399 = 33554537,
        ExciseFree = 33554538,
        UkdAnswer = 33554539,
        Ukd378 = 33554540,
        Ukd378Answer = 33554541,
        TitleCustomsFee = 33554542,
        TitleCustomsFee536 = 33554543,
        TitleUnifiedFee = 33554544,
        TitleGtdAnswer = 33554545,
        Torg12BillOfLading = 33554546,
        TorgTitle = 33554547,
        TorgTitleAnswer = 33554548,
        RevisalRecordCard = 33554549,
        RevisalRecordCardAnswer = 33554550,
        XlUkd = 33554551,
        XlCustomerCredential = 33554552
    }

    /// <summary>
    /// A bit set of what a document type allows. Each flag is a distinct power of two, so flags
    /// combine with | and are tested with &amp;.
    /// </summary>
    [Flags]
    public enum DocumentTypeCan
    {
        /// <summary>
        /// No capability set. Testing any flag against this value gives false.
        /// </summary>
        CanNone                             = 0,

        /// <summary>
        /// тип документа можно редактировать перед отправкой и удалять тоже можно
        /// </summary>
        CanEditBeforeSend                   = 1,

        /// <summary>
        /// тип документа может быть отображён в списке документов
        /// </summary>
        CanListVisible                      = 2,
        
        /// <summary>
        /// тип документа доступен для создания пользователем с типом тр-ии UserCreatedTransaction
        /// </summary>
        IsUserCreated                       = 4,

        /// <summary>
        /// тип документа требует подтверждения возможности отправки
        /// </summary>
        ConfirmSendTo                       = 8,

        /// <summary>
        /// тип документа требует подтверждения получения
        /// </summary>
        ConfirmRecvFrom                     = 16,

        /// <summary>
        /// можно просмотреть подтверждение 
        /// </summary>
        CanViewConfirm                      = 32,

        /// <summary>
        /// в меню доступны команды Подписать/Отклонить
        /// </summary>
        CanDisplaySignCommands              = 64,

        /// <summary>
        /// в меню доступны команды Уточнить/ОбуточнениеИзвещений
        /// </summary>
        CanDisplayClarificationCommands     = 128
    }
}
