using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Reflection;

namespace TORDALOR.FSGS.DAL.Enums
{
    /// <summary>
    /// Представляет состояние обмена пакетами.
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum DocumentExchangeStatus : byte
    {
        /// <summary>
        /// Создан.
        /// </summary>
        Created = 0,

        /// <summary>
        /// Упакован.
        /// </summary>
        Packed = 1,

        /// <summary>
        /// Отправлен.
        /// </summary>
        Sended = 2,

        /// <summary>
        /// В процессе.
        /// </summary>
        InProcess = 3,

        /// <summary>
        /// Завершен без ошибок.
        /// </summary>
        Done = 4,

        /// <summary>
        /// Обмен завершен с болезненной ошибкой
        /// </summary>
        Error = 5,

        /// <summary>
        /// Не удалось распознать входящее сообщение
        /// </summary>
        ErrorUnhandledMessage = 6
    }
}
