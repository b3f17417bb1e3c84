using LANBEREL.Utility.Reflection;
using LANBEREL.Resources.Edo;

namespace LANBEREL.Edo.DAL.Enums
{
    /// <summary>
    /// Перечисление статусов трансакции
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum TransactionStatus : byte
    {
        /// <summary>
        /// Ожидается, трансакция еще не создана
        /// </summary>
        [EnumDescription("Нет")]
        Awaiting = 0,

        /// <summary>
        /// Создана
        /// </summary>
        [EnumDescription("Создана")]
        Created = 1,

        /// <summary>
        /// Завершена
        /// </summary>
        [EnumDescription("Завершена")]
        Commited = 3,

        /// <summary>
        /// Не обязательна
        /// </summary>
        [EnumDescription("Не обязательна")]
        Optional = 5,

        /// <summary>
        /// Отправлена
        /// </summary>
        [EnumDescription("Отправлена")]
        Sent = 2,

        /// <summary>
        /// Доставлена
        /// </summary>
        [EnumDescription("Доставлена")]
        Delivered = 4,

        /// <summary>
        /// Ошибка
        /// </summary>
        [EnumDescription("Ошибка")]
        Failed = 6,

        /// <summary>
        /// Утеряна
        /// </summary>
        [EnumDescription("Утеряна")]
        Lost = 7,

        /// <summary>
        /// Выполняется
        /// </summary>
        [EnumDescription("Выполняется")]
        InAction = 8,

        /// <summary>
        /// Создана самим абонентом
        /// </summary>
        [EnumDescription("Создана абонентом")]
        SelfCreated = 9,
        Initial = 10,
        ProcessingComplete = 11
    }
}
