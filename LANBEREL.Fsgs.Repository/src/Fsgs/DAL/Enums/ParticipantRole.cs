using LANBEREL.Utility.Reflection;
using LANBEREL.Resources.Fsgs;
using System;

namespace LANBEREL.Fsgs.DAL.Enums
{
    /// <summary>
    /// Роли участников обмена.
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum ParticipantRole : byte
    {
        /// <summary>
        /// Неизвестная роль.
        /// </summary>
        [EnumDescription("неизвестно")]
        Unknown = Byte.MinValue,

        /// <summary>
        /// Респондент.
        /// </summary>
        [EnumDescription("респондент")]
        Respondent,

        /// <summary>
        /// Оператор.
        /// </summary>
        [EnumDescription("оператор")]
        Operator,

        /// <summary>
        /// Орган ФСГС.
        /// </summary>
        [EnumDescription("органФСГС")]
        FsgsDepartment
    }
}
