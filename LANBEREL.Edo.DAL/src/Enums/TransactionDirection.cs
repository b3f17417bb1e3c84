using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.DAL.Enums
{
    /// <summary>
    /// Перечисление направленности обмена
    /// </summary>
    public enum TransactionDirection : byte
    {
        /// <summary>
        /// Входящая документы и уведомления пришли в адрес владельца  АЯ
        /// </summary>
        [EnumDescription("Получена")]
        [StringValue("Входящее")]
        In = 0,

        /// <summary>
        /// В направлении от владельца к контрагенту
        /// </summary>
        [EnumDescription("Отправлена")]
        [StringValue("Исходящее")]
        Out = 1,

        Internal = 2,

        Unknown = 3,

        Outgoing = Out
    }
}
