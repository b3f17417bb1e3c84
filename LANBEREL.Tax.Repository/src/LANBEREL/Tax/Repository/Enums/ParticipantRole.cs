/*
 * Names the role of a party to an exchange; XML serialization writes and reads each member by its
 * XmlEnum text.
 */
namespace LANBEREL.Tax.Repository.Enums
{
    using System.Xml.Serialization;
    using LANBEREL.Utility.Reflection;

    /// <summary>
    /// Роль участника документооборота (атрибут типСубъекта отправителя, получателя и спецоператора).
    /// </summary>
    [FriendlyName(typeof(Resources))]
    public enum ParticipantRole
    {
        /// <summary>
        /// Unknown is zero, so it is the value of any role never set.
        /// </summary>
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
