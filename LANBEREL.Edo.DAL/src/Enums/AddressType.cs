using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.DAL.Enums
{
    /// <summary>
    /// Типы адресов
    /// </summary>
    public enum AddressType : byte
    {
        /// <summary>
        /// Российский адрес
        /// </summary>
        [StringValue("Российский")]
        Russian = 0,

        /// <summary>
        /// Иностранный адрес
        /// </summary>
        [StringValue("Иностранный")]
        Foreign = 1,
    }
}
