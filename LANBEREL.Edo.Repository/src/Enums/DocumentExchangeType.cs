/*
 * A byte-backed Flags enum. Unknown through Invitation carry XmlEnum names for XML serialization
 * and EnumDescription texts. Later members are plain numbers.
 */
using System;
using System.Xml.Serialization;
using LANBEREL.Edo.Repository.Resources;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.Repository.Enums {
  [FriendlyName(typeof(Text))]
  [Flags]
  public enum DocumentExchangeType : byte {
    [XmlEnum("Неизвестно")]
    [EnumDescription("Неизвестно")]
    Unknown = 0xFF,

    [XmlEnum("Счет-фактура")]
    [EnumDescription("Счет-фактура")]
    CommercialInvoice = 0x01,

    [XmlEnum("Письмо")]
    [EnumDescription("Письмо")]
    Letter = 0x02,

    [XmlEnum("Корректировочный счет-фактура")]
    [EnumDescription("Корректировочный счет-фактура")]
    CorrectionCommercialInvoice = 0x04,

    [XmlEnum("Счет-фактура внешний абонент")]
    [EnumDescription("Счет-фактура внешний абонент")]
    OuterCommercialInvoice = 0x08,

    [XmlEnum("Передача товаров (работ)")]
    [EnumDescription("Передача товаров (работ)")]
    OuterTorg = 0x10,

    [XmlEnum("Приглашение")]
    [EnumDescription("Приглашение")]
    Invitation = 0x40,

    /// <summary>
    /// From here on no XmlEnum is given, so XmlSerializer writes the member name itself.
    /// </summary>
    Amendmant = 3,

    Normal = 5,

    Outgoing = 6,

    Providing2 = 7,

    RoamingInvoice = 9,

    TorgSOrDEInvitRequest = 10,

    UniversalXml = 11,

    Xml = 12,
        Initial = 13,
        Incoming = 14,
        IncomingRestore = 15,
        IncomingRestoreCustomsFee = 16
    }
}
