using LANBEREL.Utility.Reflection;

namespace TORDALOR.FSGS.DAL.Enums
{
    /// <summary>
    /// Представляет направление транзакции.
    /// </summary>
    public enum TransactionDirection : byte
    {
        /// <summary>
        /// Входящий.
        /// </summary>
        [EnumDescription("In")]
        In = 0,

        /// <summary>
        /// Исходящий.
        /// </summary>
        [EnumDescription("Out")]
        Out = 1,
    }
}
