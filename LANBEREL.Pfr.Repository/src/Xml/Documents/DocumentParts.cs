using System.Xml.Serialization;

namespace LANBEREL.Pfr.Repository.Xml.Documents
{
    /// <summary>
    /// ФИО в формате УТ электронного документооборота с ПФР
    /// </summary>
    public class EDOFIO
    {
        [XmlElement("Фамилия", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string LastName { get; set; }

        [XmlElement("Имя", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string FirstName { get; set; }

        [XmlElement("Отчество", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string MiddleName { get; set; }
    }

    /// <summary>
    /// Заголовок файла ПФР
    /// </summary>
    public class PFRDocumentHeader
    {
    }

    /// <summary>
    /// Пачка входящих документов
    /// </summary>
    public class IncomingPackage
    {
    }

    /// <summary>
    /// Номер пачки
    /// </summary>
    public class PackNumber
    {
    }

    /// <summary>
    /// Состав документов
    /// </summary>
    public class DocumentsList
    {
    }

    /// <summary>
    /// Отчетный период
    /// </summary>
    public class ReportingPeriod
    {
    }

    /// <summary>
    /// Суммы взносов на страховую или накопительную часть пенсии
    /// </summary>
    public class ContributionsForPensionPart
    {
    }

    /// <summary>
    /// Налоговый номер
    /// </summary>
    public class TaxNumber
    {
    }

    /// <summary>
    /// ФИО застрахованного лица
    /// </summary>
    public class FIO
    {
    }

    /// <summary>
    /// Выработка в часах
    /// </summary>
    public class ElabprationInHours
    {
    }

    /// <summary>
    /// Календарная выработка
    /// </summary>
    public class ElaborationCalendar
    {
    }
}
