/*
 * Lists the EDO document types and ties each number to a text code through StringValue. The
 * members up to SvISRK also get a display text through EnumDescription, and FriendlyName points
 * display names at the Text resources. The values fall into three blocks: single bits up to
 * 33554432, sequential numbers 200 to 235, and sequential numbers from 33554433 up. Only the first
 * block works with bit tests; the other two must be compared by equality. What a type allows is a
 * separate flags set, DocumentTypeCan, which DocumentTypeCapabilitiesAttribute carries on enum
 * fields.
 */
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
        
        /// <summary>
        /// ReceiveConfirm and SendConfirm carry no UIFilter, so unlike CommercialInvoice they are
        /// not tagged for the user interface.
        /// </summary>
        [StringValue("подтверждениеПолучения")]
        [EnumDescription("Подтверждение получения")]
        ReceiveConfirm = 2,
        
        [StringValue("подтверждениеОтправки")]
        [EnumDescription("Подтверждение отправки")]
        SendConfirm = 4,
        
        /// <summary>
        /// Letter has no UIFilter, although Attachment does. It is listed in both
        /// Constants.InitialDocumentsTypes and Constants.LetterDocTypes.
        /// </summary>
        [StringValue("письмо")]
        [EnumDescription("Письмо")]
        Letter = 8,
        
        [StringValue("извещениеОПолучении")]
        [EnumDescription("Извещение о получении абонентом")]
        NoteConfirm = 16,
        
        /// <summary>
        /// Members of this block combine into masks. For example, ReceiveConfirm | SendConfirm |
        /// NoteConfirm is 2 + 4 + 16 = 22, and 22 &amp; NoteConfirm gives 16, so the test is true.
        /// Such a mask is only meaningful when it holds members of the single-bit block.
        /// </summary>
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
        
        /// <summary>
        /// Every value from 200 through 255 has bits 128 and 64 set. So value &amp; NoteSignReject
        /// and value &amp; Attachment are non-zero for every member from DIS through SvISRK, and
        /// these tests cannot tell the blocks apart.
        /// </summary>
        [StringValue("уведомлениеОбОтказеПодп")]
        [EnumDescription("Уведомление об отказе в ответной подписи")]
        NoteSignReject = 128,
        
        /// <summary>
        /// No member of the later blocks has bits 256 through 2048 set. The 200 block ends at 235,
        /// below 256, and the offsets above 33554432 reach only 120. Tests against NoteSignAccept,
        /// CorrectionCommercialInvoice, NoteRC and PackageRC are therefore false for every member
        /// outside the single-bit block.
        /// </summary>
        [StringValue("извещениеОбОтветнПодп")]
        [EnumDescription("Извещение об ответной подписи документов")]
        NoteSignAccept = 256,
        
        /// <summary>
        /// CorrectionCommercialInvoice comes second in Constants.InitialDocumentsTypes, right after
        /// CommercialInvoice.
        /// </summary>
        [StringValue("корСчетФактура")]
        [EnumDescription("Корректировочный счет-фактура")]
        [UIFilter]
        CorrectionCommercialInvoice = 512,
        
        [StringValue("квитанцияРЦ")]
        [EnumDescription("Квитанция РЦ")]
        NoteRC = 1024,
        
        /// <summary>
        /// PackageRC is 2^11, the last bit before the unused range.
        /// </summary>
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
        
        /// <summary>
        /// CustomerDocument is 2^22. SellerDocument is in Constants.InitialDocumentsTypes, but
        /// CustomerDocument and CorrectionCustomerDocument are not.
        /// </summary>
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

        /// <summary>
        /// CorrectionSellerDocument is 2^25, the largest single-bit member. The last block starts
        /// at this value plus one, so every member from Acceptance on has this bit set.
        /// </summary>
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

        /// <summary>
        /// JobFlow is DIS plus one, 11001001 in binary, so JobFlow &amp; CommercialInvoice is
        /// non-zero, although the two types are unrelated.
        /// </summary>
        [StringValue("докПередачаРаботЗаказчик")]
        [EnumDescription("Документ о передаче результатов работ Заказчик")]
        [UIFilter]
        JobFlow = 201,

        [StringValue("докПередачаТоваровПокупатель")]
        [EnumDescription("Документ о передаче товаров при торговых операциях Покупатель")]
        [UIFilter]
        Bailment = 202,

        /// <summary>
        /// TitleBuer is in Constants.InitialDocumentsTypes and TitleCustomer is not; both are in
        /// Constants.TorgDocumentsTypes.
        /// </summary>
        [StringValue("титулПродавца")]
        [EnumDescription("Титул продавца")]
        [UIFilter]
        TitleBuer = 203,

        [StringValue("титулПокупателя")]
        [EnumDescription("Титул покупателя")]
        TitleCustomer = 204,

        /// <summary>
        /// Cancellation has no UIFilter, and it is not in any of the Constants arrays.
        /// </summary>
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

        /// <summary>
        /// Nonformal is 208 = 128 + 64 + 16, the same bits as NoteSignReject, Attachment and
        /// NoteConfirm together. It is in both Constants.InitialDocumentsTypes and
        /// Constants.LetterDocTypes.
        /// </summary>
        [StringValue("неформализованный")]
        [EnumDescription("Неформализованный документ")]
        [UIFilter]
        Nonformal = 208,

        /// <summary>
        /// NoteAccept has no UIFilter.
        /// </summary>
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

        /// <summary>
        /// AktTitleExecutor has no UIFilter, while AktTitleCustomer has one. Of the two, only
        /// AktTitleExecutor is in Constants.InitialDocumentsTypes.
        /// </summary>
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

        /// <summary>
        /// BailmentExecutor and JobFlowExecutor are in Constants.InitialDocumentsTypes; Bailment
        /// and JobFlow are not.
        /// </summary>
        [StringValue("докПередачаТоваровПродавец")]
        [EnumDescription("Документ о передаче товаров при торговых операциях Продавец")]
        [UIFilter]
        BailmentExecutor = 222,

        /// <summary>
        /// DOPSeller and DisSeller have UIFilter and are in Constants.InitialDocumentsTypes;
        /// DOPCustomer and DisCustomer have neither.
        /// </summary>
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

        /// <summary>
        /// From here EnumDescription is written before StringValue; the order of attributes on a
        /// member does not change what either one holds.
        /// </summary>
        [EnumDescription("Подтверждение получения ГИС МТ")]
        [StringValue("подтверждениеОтправкиМОТП")]
        MotpSendConfirm = 228,

        [EnumDescription("Результат обработки в ГИС МТ")]
        [StringValue("подтверждениеПолученияМОТП")]
        MotpReceiveConfirm = 229,

        /// <summary>
        /// PriemMaterialChen (230) and PriemMateralChenDop (233) are both in
        /// Constants.InitialDocumentsTypes.
        /// </summary>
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

        /// <summary>
        /// SvISRK is 235 = 128 + 64 + 32 + 8 + 2 + 1, the highest value of the 200 block and still
        /// below 256.
        /// </summary>
        [EnumDescription("Документ, включающий в себя сведения о согласии (факте уведомления) покупателя на изменение стоимости товаров комитента (принципала), ранее реализованных покупателю комиссионером (агентом, действующим от собственного имени)")]
        [StringValue("СвИСРК")]
        [UIFilter]
        SvISRK = 235,

        /// <summary>
        /// From here each member carries only a StringValue, with no EnumDescription or UIFilter.
        /// Each value is 33554432 plus an offset. For example, Acceptance is 33554432 + 1, so
        /// Acceptance &amp; CorrectionSellerDocument and Acceptance &amp; CommercialInvoice are
        /// both non-zero.
        /// </summary>
        [StringValue("Acceptance")]
        Acceptance = 33554433,

        [StringValue("ActStorno")]
        ActStorno = 33554434,

        [StringValue("ActVypPrivatConsumer")]
        ActVypPrivatConsumer = 33554435,

        [StringValue("Bill")]
        Bill = 33554436,

        [StringValue("BillOnEmployeeDefinition")]
        BillOnEmployeeDefinition = 33554437,

        [StringValue("BillOnProduct")]
        BillOnProduct = 33554438,

        [StringValue("BusinessCard")]
        BusinessCard = 33554439,

        [StringValue("CDDA")]
        CDDA = 33554440,

        [StringValue("CancellationPT")]
        CancellationPT = 33554441,

        [StringValue("ConfirmationCancellation")]
        ConfirmationCancellation = 33554442,

        [StringValue("CorInvoiceContr")]
        CorInvoiceContr = 33554443,

        [StringValue("CorrectPiDocument")]
        CorrectPiDocument = 33554444,

        [StringValue("CorrectionInvoice")]
        CorrectionInvoice = 33554445,

        [StringValue("CorrectionInvoiceVAT2019")]
        CorrectionInvoiceVAT2019 = 33554446,

        [StringValue("CorrectionUAV2019")]
        CorrectionUAV2019 = 33554447,

        [StringValue("CustomerInvoice")]
        CustomerInvoice = 33554448,

        [StringValue("CustomerInvoiceADopxXml")]
        CustomerInvoiceADopxXml = 33554449,

        [StringValue("CustomerInvoiceRevision1")]
        CustomerInvoiceRevision1 = 33554450,

        [StringValue("Debtor")]
        Debtor = 33554451,

        [StringValue("DkvKkorFormN")]
        DkvKkorFormN = 33554452,

        [StringValue("DkvKkorFormT")]
        DkvKkorFormT = 33554453,

        [StringValue("DkvVip")]
        DkvVip = 33554454,

        [StringValue("DkvVipFormN")]
        DkvVipFormN = 33554455,

        [StringValue("DkvVipFormT")]
        DkvVipFormT = 33554456,

        /// <summary>
        /// DocNonformalized_nt is in Constants.InitialDocumentsTypes, next to
        /// UniversalTransferDocument.
        /// </summary>
        [StringValue("DocNonformalized_nt")]
        DocNonformalized_nt = 33554457,

        [StringValue("DocReceivedServicesWorksRights")]
        DocReceivedServicesWorksRights = 33554458,

        [StringValue("EXTENSION_MOTP")]
        EXTENSION_MOTP = 33554459,

        [StringValue("ErrorDocSchfactTitle")]
        ErrorDocSchfactTitle = 33554460,

        [StringValue("FACTURAPG")]
        FACTURAPG = 33554461,

        [StringValue("FileError")]
        FileError = 33554462,

        /// <summary>
        /// INVOICE and Invoice are separate members whose names and text codes differ only in
        /// letter case. A case-insensitive match on text codes could not tell them apart.
        /// </summary>
        [StringValue("INVOICE")]
        INVOICE = 33554463,

        [StringValue("ImproveEstimateParnterInfo")]
        ImproveEstimateParnterInfo = 33554464,

        [StringValue("ImprovementOfEstimatedUPDInvoiceCorrection")]
        ImprovementOfEstimatedUPDInvoiceCorrection = 33554465,

        [StringValue("Invoice")]
        Invoice = 33554466,

        [StringValue("InvoiceCorrectionRevision")]
        InvoiceCorrectionRevision = 33554467,

        [StringValue("InvoiceCustomer")]
        InvoiceCustomer = 33554468,

        [StringValue("InvoiceSeller")]
        InvoiceSeller = 33554469,

        /// <summary>
        /// InvoiceVAT, InvoiceVAT2019, InvoiceVAT2021 and InvoiceVAT5128 are in
        /// Constants.InitialDocumentsTypes; InvoiceVATCorrection2021 is not.
        /// </summary>
        [StringValue("InvoiceVAT")]
        InvoiceVAT = 33554470,

        [StringValue("InvoiceVAT2019")]
        InvoiceVAT2019 = 33554471,

        [StringValue("InvoiceVAT2021")]
        InvoiceVAT2021 = 33554472,

        [StringValue("InvoiceVAT5128")]
        InvoiceVAT5128 = 33554473,

        [StringValue("InvoiceVATCorrection2021")]
        InvoiceVATCorrection2021 = 33554474,

        [StringValue("IzvKor")]
        IzvKor = 33554475,


        [StringValue("KorActStorno")]
        KorActStorno = 33554477,

        [StringValue("KorDkvVipFormN")]
        KorDkvVipFormN = 33554478,

        [StringValue("KorDkvVipFormT")]
        KorDkvVipFormT = 33554479,

        [StringValue("KorSchetStornoKc")]
        KorSchetStornoKc = 33554480,

        [StringValue("LetterAnnulmentInvoice")]
        LetterAnnulmentInvoice = 33554481,

        [StringValue("LetterCancel")]
        LetterCancel = 33554482,

        [StringValue("NoteClarificationOfDocument")]
        NoteClarificationOfDocument = 33554483,




        [StringValue("Redefinition")]
        Redefinition = 33554487,

        [StringValue("RejectCancellation")]
        RejectCancellation = 33554488,

        [StringValue("SChFakt")]
        SChFakt = 33554489,

        [StringValue("SFakt")]
        SFakt = 33554490,

        [StringValue("SchetStorno")]
        SchetStorno = 33554491,

        [StringValue("SchetStornoKc")]
        SchetStornoKc = 33554492,

        [StringValue("SellerCorrectionDocument")]
        SellerCorrectionDocument = 33554493,

        [StringValue("SellerInvoice")]
        SellerInvoice = 33554494,

        [StringValue("SellerInvoiceADopxXml")]
        SellerInvoiceADopxXml = 33554495,

        [StringValue("SellerInvoiceRevision1")]
        SellerInvoiceRevision1 = 33554496,

        [StringValue("SellerTitle")]
        SellerTitle = 33554497,

        [StringValue("SellerTitleToBuyerStatement")]
        SellerTitleToBuyerStatement = 33554498,

        [StringValue("SellerUPDCorrectionDocument")]
        SellerUPDCorrectionDocument = 33554499,

        [StringValue("SfDop")]
        SfDop = 33554500,

        [StringValue("SfDopSchfActExecutor")]
        SfDopSchfActExecutor = 33554501,

        [StringValue("Torg12XmlINVEDX")]
        Torg12XmlINVEDX = 33554502,

        [StringValue("Torg12XmlSchfDopEDX")]
        Torg12XmlSchfDopEDX = 33554503,

        [StringValue("Tovtorgpr")]
        Tovtorgpr = 33554504,

        [StringValue("UNSTRUCTURED_DOCUMENT")]
        UNSTRUCTURED_DOCUMENT = 33554505,

        /// <summary>
        /// UPD is 33554432 + 74, and 74 = 64 + 8 + 2. So tests against Attachment, Letter or
        /// ReceiveConfirm are all true for UPD.
        /// </summary>
        [StringValue("UPD")]
        UPD = 33554506,

        [StringValue("UPDCustomer")]
        UPDCustomer = 33554507,

        [StringValue("UPDSeller")]
        UPDSeller = 33554508,

        [StringValue("UPD_1175014_501")]
        UPD_1175014_501 = 33554509,

        [StringValue("UPD_1175015_501")]
        UPD_1175015_501 = 33554510,

        [StringValue("UniversalCorrectionDocument")]
        UniversalCorrectionDocument = 33554511,

        /// <summary>
        /// UniversalTransferDocument is in Constants.InitialDocumentsTypes;
        /// UniversalCorrectionDocument and UniversalUPDCorrectionDocument are not.
        /// </summary>
        [StringValue("UniversalTransferDocument")]
        UniversalTransferDocument = 33554512,

        [StringValue("UniversalUPDCorrectionDocument")]
        UniversalUPDCorrectionDocument = 33554513,

        [StringValue("XmlInvBuyerAddInfRev1_995")]
        XmlInvBuyerAddInfRev1_995 = 33554514,

        [StringValue("XmlInvBuyerRev1_995")]
        XmlInvBuyerRev1_995 = 33554515,

        [StringValue("XmlInvBuyerRev1_995MChD")]
        XmlInvBuyerRev1_995MChD = 33554516,

        [StringValue("XmlInvBuyerRev2_995")]
        XmlInvBuyerRev2_995 = 33554517,

        [StringValue("XmlInvSellerAddInfRev1_995")]
        XmlInvSellerAddInfRev1_995 = 33554518,

        [StringValue("XmlInvSellerAddInfRev2_995")]
        XmlInvSellerAddInfRev2_995 = 33554519,

        /// <summary>
        /// Of the Xml seller members, the Rev1, Rev2 and MChD variants and both AddInf variants are
        /// in Constants.InitialDocumentsTypes. None of the XmlInvBuyer members are.
        /// </summary>
        [StringValue("XmlInvSellerRev1_995")]
        XmlInvSellerRev1_995 = 33554520,

        [StringValue("XmlInvSellerRev1_995MChD")]
        XmlInvSellerRev1_995MChD = 33554521,

        [StringValue("XmlInvSellerRev2_995")]
        XmlInvSellerRev2_995 = 33554522,

        [StringValue("XmlInvSellerRev2_995MChD")]
        XmlInvSellerRev2_995MChD = 33554523,

        /// <summary>
        /// This is the one member of the last block whose name and text code are Cyrillic; as with
        /// the others, its text code is identical to its name.
        /// </summary>
        [StringValue("ДокументПолученияУведомленияПеречняУточнения")]
        ДокументПолученияУведомленияПеречняУточнения = 33554524,
        [StringValue("DocPrincipalSeller")]
        DocPrincipalSeller = 33554525,
        [StringValue("OutwardForm")]
        OutwardForm = 33554526,
        [StringValue("DocInviteSeller")]
        DocInviteSeller = 33554527,
        [StringValue("AdditionSeller")]
        AdditionSeller = 33554528,
        [StringValue("DocListSeller")]
        DocListSeller = 33554529,
        [StringValue("DocClosingAgrSeller")]
        DocClosingAgrSeller = 33554530,
        [StringValue("DocOpeningAgrSeller")]
        DocOpeningAgrSeller = 33554531,
        [StringValue("CorrectionAdditionSeller")]
        CorrectionAdditionSeller = 33554532,
        [StringValue("CorrectionListSeller")]
        CorrectionListSeller = 33554533,
        [StringValue("CorrectionOpenAgrSeller")]
        CorrectionOpenAgrSeller = 33554534,
        [StringValue("CorrectionCloseAgrSeller")]
        CorrectionCloseAgrSeller = 33554535,
        [StringValue("Ukd")]
        Ukd = 33554536,
        [StringValue("Ukd399")]
        Ukd399 = 33554537,
        [StringValue("ExciseFree")]
        ExciseFree = 33554538,
        [StringValue("UkdAnswer")]
        UkdAnswer = 33554539,
        [StringValue("Ukd378")]
        Ukd378 = 33554540,
        [StringValue("Ukd378Answer")]
        Ukd378Answer = 33554541,
        [StringValue("TitleCustomsFee")]
        TitleCustomsFee = 33554542,
        [StringValue("TitleCustomsFee536")]
        TitleCustomsFee536 = 33554543,
        [StringValue("TitleUnifiedFee")]
        TitleUnifiedFee = 33554544,
        [StringValue("TitleGtdAnswer")]
        TitleGtdAnswer = 33554545,
        [StringValue("Torg12BillOfLading")]
        Torg12BillOfLading = 33554546,
        [StringValue("TorgTitle")]
        TorgTitle = 33554547,
        [StringValue("TorgTitleAnswer")]
        TorgTitleAnswer = 33554548,
        [StringValue("RevisalRecordCard")]
        RevisalRecordCard = 33554549,
        [StringValue("RevisalRecordCardAnswer")]
        RevisalRecordCardAnswer = 33554550,
        [StringValue("XlUkd")]
        XlUkd = 33554551,
        /// <summary>
        /// XlCustomerCredential is 33554432 + 120, the highest value in the enum, far below the int
        /// limit of 2147483647.
        /// </summary>
        [StringValue("XlCustomerCredential")]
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
