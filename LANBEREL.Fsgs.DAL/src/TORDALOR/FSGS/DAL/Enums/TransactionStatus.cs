using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Reflection;

namespace TORDALOR.FSGS.DAL.Enums
{
    /// <summary>
    /// Представляет состояние транзакции обмена пакетами.
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum TransactionStatus : byte
    {
        /// <summary>
        /// Ожидает отправки.
        /// </summary>
        Awaiting = 0,

        /// <summary>
        /// Создан.
        /// </summary>
        Created = 1,

        /// <summary>
        /// Упакован.
        /// </summary>
        Packed = 2,

        /// <summary>
        /// Отправлен и прошел проверку.
        /// </summary>
        Ready = 3,

        /// <summary>
        /// Сохранен в базе.
        /// </summary>
        Commited = 4,

        /// <summary>
        /// Не удалось распознать входящее сообщение.
        /// </summary>
        Unhandled = 5
    }
}
