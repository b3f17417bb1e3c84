using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.DAL.Enums
{
    /// <summary>
    /// Перечень действий которые могут производиться в системе
    /// </summary>
    public enum ActionType : byte
    {
        /// <summary>
        /// Помечен завершенным
        /// </summary>
        [StringValue("Помечен завершенным. ")]
        MarkedAsFinished = 0,

        /// <summary>
        /// First opening of a document by the user.
        /// </summary>
        [StringValue("Первое открытие")] 
        FirstOpen = 1,

        /// <summary>
        /// Acceptance of a document.
        /// </summary>
        [StringValue("Принятие")]
        Acceptance = 2,

        NotProceeded = 3
    }
}
