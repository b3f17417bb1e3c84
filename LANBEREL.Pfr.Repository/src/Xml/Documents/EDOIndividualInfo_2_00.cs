using System.Xml.Serialization;

namespace LANBEREL.Pfr.Repository.Xml.Documents
{
    /// <summary>
    /// Реквизиты зарегистрированного ЗЛ
    /// </summary>
    public class EDOIndividualInfo_2_00
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса EDOIndividualInfo_2_00.
        /// </summary>
        public EDOIndividualInfo_2_00()
        {
            // Created eagerly so the serializer always writes the ФИО element and callers can set
            // name parts without a null check. Setting FIO to null drops the element from the
            // output.
            FIO = new EDOFIO();
        }

        /// <summary>
        /// РегНомер
        /// </summary>
        [XmlElement("РегНомер", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string RegNumber { get; set; }

        /// <summary>
        /// Фамилия
        /// </summary>
        [XmlElement("ФИО", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public EDOFIO FIO { get; set; }

        /// <summary>
        /// Снилс
        /// </summary>
        [XmlElement("СНИЛС", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string Snils { get; set; }

        /// <summary>
        /// Инн
        /// </summary>
        [XmlElement("ИНН", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string Inn { get; set; }
    }
}
