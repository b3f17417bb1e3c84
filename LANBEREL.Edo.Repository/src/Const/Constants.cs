/*
 * Holds shared lists of DocumentType members and one size limit for attachments. The arrays mix
 * members from every numeric block of DocumentType: single bits such as CommercialInvoice (1),
 * sequential numbers such as DIS (200) and large offsets such as UniversalTransferDocument
 * (33554512). Membership therefore has to be checked by equality against an array and cannot be
 * folded into one bit mask. Some members sit in more than one list. Letter and Nonformal are in
 * both InitialDocumentsTypes and LetterDocTypes. TitleBuer, BailmentExecutor, AktTitleExecutor and
 * JobFlowExecutor are in both InitialDocumentsTypes and TorgDocumentsTypes, while Attachment is
 * only in LetterDocTypes.
 */
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.Repository
{
    /// <summary>
    /// The static readonly fields are set once, before the class is first used. Masks fail for
    /// these lists because, for example, TitleBuer | TitleCustomer is 203 | 204 = 207, which is
    /// Act, a type outside TorgDocumentsTypes. MaxNoXmlAttachmentSizeInBytes works out to 10485760
    /// bytes; it is computed at compile time as an int product and then widened to long.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Типы первичных документов, которыми открывается документооборот (главный документ
        /// первой транзакции), в порядке выбора главного документа пакета. Ответные документы
        /// (титулы покупателя, извещения, подтверждения, уведомления) сюда не входят.
        /// </summary>
        public static readonly DocumentType[] InitialDocumentsTypes =
        {
            DocumentType.CommercialInvoice,
            DocumentType.CorrectionCommercialInvoice,
            DocumentType.SellerDocument,
            DocumentType.CorrectionSellerDocument,
            DocumentType.TitleBuer,
            DocumentType.DOPSeller,
            DocumentType.DIS,
            DocumentType.DisSeller,
            DocumentType.BailmentExecutor,
            DocumentType.JobFlowExecutor,
            DocumentType.AktTitleExecutor,
            DocumentType.PriemMaterialChen,
            DocumentType.PriemMateralChenDop,
            DocumentType.SvRK,
            DocumentType.SvZK,
            DocumentType.SvISZK,
            DocumentType.SvISRK,
            DocumentType.TN,
            DocumentType.TTN,
            DocumentType.Act,
            DocumentType.AktSv,
            DocumentType.KC1,
            DocumentType.KC2,
            DocumentType.KC3,
            DocumentType.Statement,
            DocumentType.PaymentOrder,
            DocumentType.Contract,
            DocumentType.Order,
            DocumentType.StructureData,
            DocumentType.Nonformal,
            DocumentType.Letter,
            DocumentType.Invitation,
            DocumentType.SellerInvoice,
            DocumentType.SellerInvoiceADopxXml,
            DocumentType.XmlInvSellerRev1_995,
            DocumentType.XmlInvSellerRev1_995MChD,
            DocumentType.XmlInvSellerRev2_995,
            DocumentType.XmlInvSellerRev2_995MChD,
            DocumentType.XmlInvSellerAddInfRev1_995,
            DocumentType.XmlInvSellerAddInfRev2_995,
            DocumentType.Torg12XmlINVEDX,
            DocumentType.Torg12XmlSchfDopEDX,
            DocumentType.SellerInvoiceRevision1,
            DocumentType.INVOICE,
            DocumentType.FACTURAPG,
            DocumentType.UniversalTransferDocument,
            DocumentType.DocNonformalized_nt,
            DocumentType.InvoiceVAT,
            DocumentType.InvoiceVAT2019,
            DocumentType.InvoiceVAT2021,
            DocumentType.InvoiceVAT5128,
            DocumentType.DocReceivedServicesWorksRights,
            DocumentType.BillOnProduct,
            DocumentType.BillOnEmployeeDefinition
        };

        /// <summary>
        /// Типы документов, которые пересылаются письмом, и вложения письма
        /// </summary>
        public static readonly DocumentType[] LetterDocTypes =
        {
            DocumentType.Letter,
            DocumentType.Attachment,
            DocumentType.Nonformal
        };

        /// <summary>
        /// Титулы формализованных документов о передаче товаров и результатов работ
        /// </summary>
        public static readonly DocumentType[] TorgDocumentsTypes =
        {
            DocumentType.TitleBuer,
            DocumentType.TitleCustomer,
            DocumentType.BailmentExecutor,
            DocumentType.Bailment,
            DocumentType.AktTitleExecutor,
            DocumentType.AktTitleCustomer,
            DocumentType.JobFlowExecutor,
            DocumentType.JobFlow
        };

        /// <summary>
        /// Наибольший размер вложения, не являющегося xml (10 Мб)
        /// </summary>
        public const long MaxNoXmlAttachmentSizeInBytes = 10 * 1024 * 1024;
    }
}
