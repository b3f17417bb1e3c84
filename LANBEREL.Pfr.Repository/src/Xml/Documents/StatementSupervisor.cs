using System.Xml.Serialization;

namespace LANBEREL.Pfr.Repository.Xml.Documents
{
    /// <summary>
    /// Сведения о подписанте заявления
    /// </summary>
    public class StatementSupervisor
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса StatementSupervisor.
        /// </summary>
        public StatementSupervisor()
        {
            // Created eagerly so the ФИО element is always present and callers can fill it
            // directly. Assigning null removes the element on serialization.
            FIO = new EDOFIO();
        }

        /// <summary>
        /// ФИО
        /// </summary>
        [XmlElement("ФИО", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public EDOFIO FIO { get; set; }

        /// <summary>
        /// Должность
        /// </summary>
        [XmlElement("Должность", Namespace = "http://пф.рф/УТ/2017-08-21")]
        public string Position { get; set; }
    }
}
