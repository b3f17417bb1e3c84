/*
 * Names the role of a signature's owner with the same members, order and XmlEnum texts as
 * ParticipantRole, so an explicit cast between the two keeps the role.
 */
namespace LANBEREL.Tax.Repository.Enums
{
    using System.Xml.Serialization;
    using LANBEREL.Utility.Reflection;

    /// <summary>
    /// Роль владельца подписи документа пакета (атрибут роль элемента подпись).
    /// </summary>
    [FriendlyName(typeof(Resources))]
    public enum SignerRole
    {
        [XmlEnum("нет данных")]
        Unknown,
        [XmlEnum("абонент")]
        Abonent,
        [XmlEnum("налоговыйОрган")]
        Tax,
        [XmlEnum("спецоператор")]
        SpecOp,
        [XmlEnum("доверенныйУЦ")]
        CA,
        [XmlEnum("банк")]
        Bank,
        [XmlEnum("заявитель")]
        Applicant
    }
}
