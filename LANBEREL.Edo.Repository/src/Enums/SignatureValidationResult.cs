using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.Repository.Enums
{
    /// <summary>
    /// Результат проверки ЭЦП
    /// </summary>
    public enum SignatureValidationResult
    {
        /// <summary>
        /// Ошибок нет
        /// </summary>
        [StringValue("нет ошибок")]
        Success = 0,

        /// <summary>
        /// Есть ошибки
        /// </summary>
        [StringValue("есть ошибки")]
        Error = 1
    }
}
