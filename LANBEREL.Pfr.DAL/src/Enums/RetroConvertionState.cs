using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.DAL.Enums
{
    /// <summary>
    /// Статус ответа/протокола по запрос/уведомлению об ошибке
    /// </summary>
    public enum RetroConvertionState
    {
        /// <summary>
        /// В ожидании
        /// </summary>
        [StringValue("В ожидании")]
        Awaiting,
        /// <summary>
        /// Принят
        /// </summary>
        [StringValue("Принят")]
        Accepted,
        /// <summary>
        /// Отклонен
        /// </summary>
        [StringValue("Отклонен")]
        Rejected
    }
}
