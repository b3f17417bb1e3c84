using LANBEREL.Utility.Reflection;

namespace LANBEREL.Infrastructure.Interface.Enums
{
    /// <summary>
    /// Режим работы прокси-сервера для обмена.
    /// </summary>
    public enum ProxyUsageType
    {
        /// <summary>
        /// Не использовать прокси-сервер.
        /// </summary>
        [StringValue("Не используется")]
        NoProxy,

        /// <summary>
        /// Использовать прокси-сервер по умолчанию.
        /// </summary>
        [StringValue("Использовать проски-сервер по умолчанию (параметры Internet Explorer)")]
        UseDefault,

        /// <summary>
        /// Использовать пользовательский прокси-сервер.
        /// </summary>
        [StringValue("Использовать пользовательский проски-сервер")]
        UseCustom
    }
}
