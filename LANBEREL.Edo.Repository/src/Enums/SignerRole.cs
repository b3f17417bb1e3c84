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

        [StringValue("руководитель")]
        CEO = 5,

        [StringValue("участникЭДО")]
        ExchangeParticipant = 6,

        [StringValue("составитель")]
        Producer = 7,

        [StringValue("отправитель")]
        Sender = 8,

        [StringValue("подписант")]
        Signer = 9,
        [StringValue("ответственныйЗаОформление")]
        ProductionExecutive = 10,
        [StringValue("представитель")]
        ProxyTo = 11,
        [StringValue("эмитент")]
        Issuer = 12,
        [StringValue("глава")]
        Head = 13,
        [StringValue("руководительСоставителя")]
        AuthorBoss = 14,
        [StringValue("специалист")]
        Specialist = 15,
        [StringValue("ZENDATRA")]
        ZENDATRA = 16,
        [StringValue("PRIBEVIO")]
        PRIBEVIO = 17,
        [StringValue("отсутствует")]
        None = 18
    }
}
