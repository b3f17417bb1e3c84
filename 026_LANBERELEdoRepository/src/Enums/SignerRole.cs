using LANBEREL.Utility.Reflection;
using LANBEREL.Edo.Repository.Resources;

namespace LANBEREL.Edo.Repository.Enums
{
    /// <summary>
    /// Список ролей, в которых может выступать участник ЭОС при формировании и проверке
    /// ЭЦП. Enum имеет флаговый характер, следовательно элементы перечисления запрещается
    /// связывать при помощи побитовых операций (|, и).
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum SignerRole
    {
        /// <summary>
        /// Неизвестная или не определенная роль.
        /// </summary>
        [StringValue("нет данных")]
        Unknown = 0,

        /// <summary>
        /// Абонент ЭОС - участник ЭОС, получающий и отправляющий ЭД.
        /// </summary>
        [StringValue("абонент")]
        Abonent = 0x01,

        /// <summary>
        /// Спец. оператор - участник ЭОС, отвечающий за доставку ЭД между своими Абонентами,
        /// а при межсетевом обмене - за доставку ЭД между своими Абонентами и Спец.операторами.
        /// </summary>
        [StringValue("спецоператор")]
        SpecOp = 0x02,

        /// <summary>
        /// Шифровальщик - роль, которая встречается только при формировании конвертов.
        /// </summary>
        [StringValue("шифровальщик")]
        Crypter = 0x04,

        CEO = 5,

        ExchangeParticipant = 6,

        Producer = 7,

        Sender = 8,

        Signer = 9,
        ProductionExecutive = 10,
        ProxyTo = 11,
        Issuer = 12,
        Head = 13,
        AuthorBoss = 14,
        Specialist = 15,
        ZENDATRA = 16,
        PRIBEVIO = 17,
        None = 18
    }
}
