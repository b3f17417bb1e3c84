using System;

namespace LANBEREL.Fsgs.DAL.Implementation.Enums
{
    /// <summary>
    /// Флаги документа, хранимые в его поле Flags.
    /// </summary>
    [Flags]
    public enum DocumentFlags
    {
        /// <summary>
        /// Документ помечен удаленным.
        /// </summary>
        Deleted = 1
    }
}
