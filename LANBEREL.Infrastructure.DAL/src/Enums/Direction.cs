using LANBEREL.Resources.Common;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Infrastructure.DAL.Enums
{
    /// <summary>
    /// Направление распространения.
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum Direction
    {
        /// <summary>
        /// Исходящее.
        /// </summary>
        [EnumDescription("Outgoing")]
        Outgoing = 0,

        /// <summary>
        /// Входящее.
        /// </summary>
        [EnumDescription("Incoming")]
        Incoming = 1
    }
}
