using LANBEREL.Resources.Pribevio;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pribevio.DAL.Enums
{
    /// <summary>
    /// Members follow the lifecycle order Awaiting 0 to Commited 4. Reordering them would change
    /// stored bytes and any comparison that relies on that order.
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum TransactionStatus : byte
    {
        /// <summary>
        /// транзакция была создана в системе, но ожидает что документы, входящие в нее будут заполнены данными
        /// </summary>
        Awaiting,

        /// <summary>
        /// документы в транзакции заполнены данными, но транзакция не преобразована в пакет
        /// </summary>
        Created,

        /// <summary>
        /// транзакция преобразована в пакет и ожидает передачи провайдеру
        /// </summary>
        Packed,

        /// <summary>
        /// транзакция была успешно передана провайдеру и ожидает подтверждения о доставке и необходимых ответных документов
        /// </summary>
        Ready,

        /// <summary>
        /// транзакция успешно доставлена и получены все необходимые ответы, транзакция закрыта
        /// </summary>
        Commited,

        AwaitConfirmationOfSave,
        Completed,
        MimeBuilded,
        Processed,
        Sended,
        Sent,
        Signed,
    }
}
