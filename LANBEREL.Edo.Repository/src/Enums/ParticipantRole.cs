using LANBEREL.Utility.Reflection;
using LANBEREL.Edo.Repository.Resources;

namespace LANBEREL.Edo.Repository.Enums
{
    /// <summary>
    /// Список ролей, в которых может выступать участник ЭОС в случае межсетевого обмена.
    /// Enum имеет флаговый характер, следовательно элементы перечисления запрещается
    /// связывать при помощи побитовых операций (|, и). К примеру участник не может выступать
    /// одновременно в роли ReceivingOperator и RoamingCenter.
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum ParticipantRole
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
        /// Оператор РЦ - участник ЭОС, отвечающий за доставку ЭД между Спец. операторами в случае
        /// межсетевого обмена.
        /// </summary>
        [StringValue("РЦ")]
        RoamingCenter = 0x03,

        /// <summary>
        /// Внешний абонент - участник ЭОС, внешний по отношению к данному спец. оператору и при этом
        /// не являющийся участником СТЭ.
        /// </summary>
        [StringValue("внешнийАбонент")]
        OuterAbonent = 0x04,

        [StringValue("покупатель")]
        Buyer = 5,

        [StringValue("организация")]
        Org = 6,

        [StringValue("внешнийПродавец")]
        OutSideSeller = 7,

        [StringValue("владелец")]
        Owner = 8,

        [StringValue("получатель")]
        Recipient = 9,

        [StringValue("продавец")]
        Seller = 10,

        [StringValue("отправитель")]
        Sender = 11,

        [StringValue("поставщик")]
        Supplier = 12
    }
}
