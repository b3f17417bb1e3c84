using System.Xml.Serialization;
using System.Collections.Generic;
using LANBEREL.Pfr.Transport;

namespace LANBEREL.Pfr.Transport
{
    /// <summary>
    /// Описание ЭДО-пакета
    /// </summary>
    [XmlRoot("ЭДПФР", Namespace = "http://пф.рф/ОСП/2019-11-14")]
    public class EDOPackageDescriptionXml
    {
        /// <summary>
        /// Root of the EDO package description; the inventory and service information are separate
        /// child elements.
        /// </summary>
        public EDOPackageDescriptionXml()
        {

        }

        /// <summary>
        /// Опись отправляемого ОСП
        /// </summary>
        [XmlElement("ОСП")]
        public EDOInventory Inventory { get; set; }

        /// <summary>
        /// Служебная информация описи пакетов
        /// </summary>
        [XmlElement("СлужебнаяИнформация")]
        public EDOServiceInformation ServiceInformation { get; set; }
    }


    /// <summary>
    /// Опись ЭДО-пакета
    /// </summary>
    public class EDOInventory
    {
        /// <summary>
        /// Информация об отправителе
        /// </summary>
        [XmlElement("Оператор")]
        public EDOOperator Operator { get; set; }

        /// <summary>
        /// Информация о получателе
        /// </summary>
        [XmlElement("Страхователь")]
        public EDOCompany Company { get; set; }

        /// <summary>
        /// Основной пакет
        /// </summary>
        [XmlElement("Документ")]
        public EDODocumentXml Document { get; set; }

        /// <summary>
        /// Приложения
        /// </summary>
        [XmlElement("ДополнительныеДокументы")]
        public EDOAdditionalDocuments AdditionalDocuments { get; set; }

        /// <summary>
        /// Зашифровано
        /// </summary>
        [XmlElement("Зашифровано")]
        public string IsCrypted { get; set; }

        /// <summary>
        /// Файл сертификата для шифрования
        /// </summary>
        [XmlElement("ФайлСерт")]
        public string CertFileName { get; set; }

        /// <summary>
        /// Every member is optional for the serializer; null members are left out of the XML.
        /// </summary>
        public EDOInventory()
        {
        }
    }

    /// <summary>
    /// Информация об операторе
    /// </summary>
    public class EDOOperator
    {
        /// <summary>
        /// Регистрационный номер оператора
        /// </summary>
        [XmlElement("РегНомер", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string RegNumber { get; set; }

        /// <summary>
        /// Наименование оператора
        /// </summary>
        [XmlElement("НаименованиеКраткое", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string Name { get; set; }

        /// <summary>
        /// Operator fields live in a different XML namespace from the enclosing inventory.
        /// </summary>
        public EDOOperator()
        {
        }
    }

    /// <summary>
    /// Информация о компании
    /// </summary>
    public class EDOCompany
    {
        /// <summary>
        /// Регистрационный номер компании
        /// </summary>
        [XmlElement("РегНомер", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string RegNumber { get; set; }

        /// <summary>
        /// Наименование компании
        /// </summary>
        [XmlElement("НаименованиеКраткое", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string OrgName { get; set; }

        /// <summary>
        /// ФИО ИП
        /// </summary>
        [XmlElement("ФИО", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public LANBEREL.Pfr.Repository.Xml.Documents.EDOFIO IP_FIO { get; set; }

        /// <summary>
        /// ИНН получателя
        /// </summary>
        [XmlElement("ИНН", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string Inn { get; set; }

        /// <summary>
        /// КПП получателя
        /// </summary>
        [XmlElement("КПП", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string Kpp { get; set; }

        /// <summary>
        /// Fill either OrgName or IP_FIO; a null one is omitted from the XML.
        /// </summary>
        public EDOCompany()
        {
        }
    }

    /// <summary>
    /// Описание документа
    /// </summary>
    public class EDODocumentXml
    {
        /// <summary>
        /// Код документа
        /// </summary>
        [XmlElement("Код")]
        public string Code { get; set; }

        /// <summary>
        /// Файл документа
        /// </summary>
        [XmlElement("Файл")]
        public string FileName { get; set; }

        /// <summary>
        /// Тип файла
        /// </summary>
        [XmlElement("ТипФайла")]
        public string Type { get; set; }

        /// <summary>
        /// Сжатие
        /// </summary>
        [XmlElement("Сжатие")]
        public bool IsCompressed { get; set; }

        /// <summary>
        /// Файл электронной подписи
        /// </summary>        
        [XmlElement("ФайлЭП")]
        public string SignFileName { get; set; }

        /// <summary>
        /// IsCompressed is a plain bool, so it is always written, as "true" or "false".
        /// </summary>
        public EDODocumentXml()
        {
        }
    }

    /// <summary>
    /// Вложенные файлы
    /// </summary>
    public class EDOAdditionalDocuments
    {
        /// <summary>
        /// The list is created empty so documents can be added straight away; an empty list writes
        /// no "Документ" elements.
        /// </summary>
        public EDOAdditionalDocuments()
        {
            Documents = new List<EDODocumentXml>();
        }

        [XmlElement("Документ")]
        public List<EDODocumentXml> Documents { get; set; }
    }

    /// <summary>
    /// Служебная информация пакета
    /// </summary>
    public class EDOServiceInformation
    {
        /// <summary>
        /// Идентификатор пакета
        /// </summary>
        [XmlElement("GUID", Namespace = "http://пф.рф/АФ/2017-08-21")]
        public string GUID { get; set; }

        /// <summary>
        /// Дата-время создания
        /// </summary>
        [XmlElement("ДатаВремя", Namespace = "http://пф.рф/АФ/2017-08-21")]
        public string Date { get; set; }

        /// <summary>
        /// Both values are plain strings, so the caller sets the GUID and date format.
        /// </summary>
        public EDOServiceInformation()
        {
        }
    }
}
