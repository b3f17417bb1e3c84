using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Тип вложения
    /// </summary>
    public enum AttachmentType
    {
        /// <summary>
        /// Акт
        /// </summary>
        [EnumDescription("Акт")]
        Act = 1,

        /// <summary>
        /// Товарная накладная
        /// </summary>
        [EnumDescription("Товарная накладная")]
        Bill = 2,

        /// <summary>
        /// Договор
        /// </summary>
        [EnumDescription("Договор")]
        Contract = 3,

        /// <summary>
        /// Счет
        /// </summary>
        [EnumDescription("Счет")]
        Ticket = 4,

        /// <summary>
        /// Другое
        /// </summary>
        [EnumDescription("Другое")]
        Other = 5,

        /// <summary>
        /// Счет-фактура
        /// </summary>
        [EnumDescription("Счет-фактура")]
        CommercialInvoice = 6,

        /// <summary>
        /// Корректировочный счет-фактура
        /// </summary>
        [EnumDescription("Корректировочный счет-фактура")]
        CorrectionCommercialInvoice = 7,

        /// <summary>
        /// Универсальный передаточный документ
        /// </summary>
        [EnumDescription("Универсальный передаточный документ")]
        SellerDocument = 8,

        /// <summary>
        /// Универсальный корректировочный документ
        /// </summary>
        [EnumDescription("Универсальный корректировочный документ")]
        CorrectionSellerDocument = 9,

        /// <summary>
        /// Документ об отгрузке товаров(выполнении работ), передаче имущественных(документ об оказании услуг)
        /// </summary>
        [EnumDescription("Документ об отгрузке товаров (выполнении работ), передаче имущественных прав (документ об оказании услуг)")]
        DOPSeller = 10,

        /// <summary>
        /// Дополнительный информационный сост
        /// </summary>
        [EnumDescription("ДИС")]
        DisSeller = 11,

        /// <summary>
        /// Документ о приемке материальных ценностей
        /// </summary>
        [EnumDescription("Документ о приемке материальных ценностей")]
        PriemMatCen = 12,

        /// <summary>
        /// SvRK and SvZK share one description, as do SvISRK and SvISZK, so a lookup from
        /// description back to value cannot tell them apart.
        /// </summary>
        [EnumDescription("Универсальный передаточный документ (прослеживаемость товаров)")]
        SvRK = 13,

        [EnumDescription("Универсальный передаточный документ (прослеживаемость товаров)")]
        SvZK = 14,

        [EnumDescription("Универсальный корректировочный документ (прослеживаемость товаров)")]
        SvISRK = 15,

        [EnumDescription("Универсальный корректировочный документ (прослеживаемость товаров)")]
        SvISZK = 16
    }
}
