using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.FSGS.DAL.Enums
{
    /// <summary>
    /// Представляет тип подписи.
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum SignatureType : byte
    {
        /// <summary>
        /// Подпись от ТОГС.
        /// </summary>
        [EnumDescription("ТОГС")]
        Fsgs = 0,

        /// <summary>
        /// Подпись от респондента.
        /// </summary>
        [EnumDescription("Респондент")]
        Respondent = 1,

        /// <summary>
        /// Подпись от спец. оператора.
        /// </summary>
        [EnumDescription("Спецоператор")]
        Operator = 3,

        /// <summary>
        /// Неизвестная подпись.
        /// </summary>
        [EnumDescription("неизвестно")]
        Unknown = 4
    }
}
