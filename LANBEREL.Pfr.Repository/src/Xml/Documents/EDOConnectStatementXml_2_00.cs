/*
 * XmlSerializer mapping of the version 2.00 statement for connecting to electronic document
 * exchange. The root ЭДПФР holds one ЗПЭД statement with operator, subscriber and head parts.
 * Statement-level elements sit in the ЗПЭД namespace, while requisites such as РегНомер, ИНН and
 * КПП and the address elements use the УТ namespace. Element names and namespaces must match the
 * schema exactly, since the serializer matches on both, and a property left null is not written.
 */
using System.Xml.Serialization;

namespace LANBEREL.Pfr.Repository.Xml.Documents
{
    /// <summary>
    /// Документ "Заявление о подключении к электронному документообороту" (ЗПЭД), версия 2.00
    /// </summary>
    [XmlRoot("ЭДПФР", Namespace = "http://пф.рф/ЗПЭД/2017-08-21")]
    public class EDOConnectStatementXml_2_00
    {
        /// <summary>
        /// Заявление
        /// </summary>
        [XmlElement("ЗПЭД", Namespace = "http://пф.рф/ЗПЭД/2017-08-21")]
        public EDOConnectiStatement_2_00 Statement { get; set; }
    }

    /// <summary>
    /// Заявление о подключении к электронному документообороту
    /// </summary>
    public class EDOConnectiStatement_2_00
    {
        /// <summary>
        /// Оператор ЭДО
        /// </summary>
        [XmlElement("Оператор", Namespace = "http://пф.рф/ЗПЭД/2017-08-21")]
        public EDOStatementOperator_2_00 Operator { get; set; }

        /// <summary>
        /// Абонент
        /// </summary>
        [XmlElement("Абонент", Namespace = "http://пф.рф/ЗПЭД/2017-08-21")]
        public EDOStatementAbonent_2_00 Abonent { get; set; }

        /// <summary>
        /// Руководитель
        /// </summary>
        [XmlElement("Руководитель", Namespace = "http://пф.рф/ЗПЭД/2017-08-21")]
        public StatementSupervisor Supervisor { get; set; }
    }

    /// <summary>
    /// Реквизиты оператора ЭДО
    /// </summary>
    public class EDOStatementOperator_2_00
    {
        /// <summary>
        /// The operator's requisites use the УТ namespace, not the ЗПЭД namespace of the enclosing
        /// statement.
        /// </summary>
        [XmlElement("РегНомер", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string RegNumber { get; set; }

        [XmlElement("НаименованиеКраткое", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string ShortOrgName { get; set; }

        /// <summary>
        /// Kept as strings, so leading zeros and lengths are carried exactly as given.
        /// </summary>
        [XmlElement("ИНН", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string Inn { get; set; }

        [XmlElement("КПП", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string Kpp { get; set; }
    }

    /// <summary>
    /// Абонент: юридическое или физическое лицо
    /// </summary>
    public class EDOStatementAbonent_2_00
    {
        /// <summary>
        /// When only one of the two is set, the other one, being null, is not written.
        /// </summary>
        [XmlElement("ЮЛ", Namespace = "http://пф.рф/ЗПЭД/2017-08-21")]
        public EDOJuridicalInfo_2_00 Juridical { get; set; }

        [XmlElement("ФЛ", Namespace = "http://пф.рф/ЗПЭД/2017-08-21")]
        public EDOIndividualInfo_2_00 Individual { get; set; }
    }

    /// <summary>
    /// Реквизиты зарегистрированного ЮЛ
    /// </summary>
    public class EDOJuridicalInfo_2_00
    {
        /// <summary>
        /// Same УТ element names as the operator's, plus the full name Наименование.
        /// </summary>
        [XmlElement("РегНомер", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string RegNumber { get; set; }

        [XmlElement("Наименование", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string OrgName { get; set; }

        /// <summary>
        /// Written only when set, like the other string fields.
        /// </summary>
        [XmlElement("НаименованиеКраткое", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string ShortOrgName { get; set; }

        [XmlElement("ИНН", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string Inn { get; set; }

        [XmlElement("КПП", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string Kpp { get; set; }
    }

    /// <summary>
    /// Адрес в формате УТ электронного документооборота с ПФР
    /// </summary>
    public class EDOAddress
    {
        /// <summary>
        /// Every address element, nested objects included, is in the УТ namespace.
        /// </summary>
        [XmlElement("Индекс", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string PostCode { get; set; }

        /// <summary>
        /// Region, district, city, locality and street share the same shape: an object with one
        /// Наименование element.
        /// </summary>
        [XmlElement("Регион", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public EDOAddressObject Region { get; set; }

        [XmlElement("Район", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public EDOAddressObject District { get; set; }

        [XmlElement("Город", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public EDOAddressObject City { get; set; }

        [XmlElement("НаселенныйПункт", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public EDOAddressObject Locality { get; set; }

        [XmlElement("Улица", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public EDOAddressObject Street { get; set; }

        /// <summary>
        /// House, building and flat are plain text, so any value, letters included, is written as
        /// given.
        /// </summary>
        [XmlElement("Дом", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string House { get; set; }

        [XmlElement("Корпус", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string Housing { get; set; }

        [XmlElement("Квартира", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string Flat { get; set; }
    }

    /// <summary>
    /// Адресный объект (регион, город, улица ...)
    /// </summary>
    public class EDOAddressObject
    {
        /// <summary>
        /// Serialized as a child element, not as the text of the parent object.
        /// </summary>
        [XmlElement("Наименование", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string Name { get; set; }
    }
}
