using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.DAL.Enums
{
    /// <summary>
    /// Статус транзакции
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum TransactionStatus : byte
    {
        /// <summary>
        /// Создана
        /// </summary>
        Created = 0,

        /// <summary>
        /// Подписана
        /// </summary>
        Signed = 1,

        /// <summary>
        /// Готова к отправке
        /// </summary>
        SendReady = 2,

        /// <summary>
        /// Отправлена
        /// </summary>
        Sended = 3,

        /// <summary>
        /// Получена
        /// </summary>
        Received = 4,

        /// <summary>
        /// Ожидает прихода
        /// </summary>
        AwatingToCome = 5,

        /// <summary>
        /// Ожидает отправки
        /// </summary>
        AwatingToSend = 6,

        /// <summary>
        /// Обработана с отрицательным результатом
        /// </summary>
        NegativeResult = 7,

        /// <summary>
        /// Необработанная транзакция
        /// </summary>
        UnhandledTransaction = 8,
        Confirmed = 9,
        Error = 10,
        NotCompletlyConfirmed = 11,
        SentWithoutConfirmation = 12
    }
}
