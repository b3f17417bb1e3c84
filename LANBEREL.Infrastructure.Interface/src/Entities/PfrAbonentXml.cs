using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ServiceModel;
using LANBEREL.Repository;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Класс используется при сериализации в XML(см:)
    /// используется для выгрузки редактированных сертификатов
    /// </summary>
    public sealed class PfrAbonentXml
    {
        /// <summary>
        /// Инн
        /// </summary>
        [XmlElement("ИНН")]
        public string Inn { get; set; }
        /// <summary>
        /// Регистрайионный номер
        /// </summary>
        [XmlElement("РегНомер")]
        public string RegNumber { get; set; }
        /// <summary>
        /// Регистрационный номер ПФР
        /// </summary>
        [XmlElement("РегНомерПФР")]
        public string PfrRegNumber { get; set; }
        /// <summary>
        /// сертификаты
        /// </summary>
        [XmlArray("Сертификаты")]
        [XmlArrayItem("Сертификат")]
        public List<CertXml> Certs { get; set; }
        /// <summary>
        /// конструктор
        /// </summary>
        public PfrAbonentXml()
            : this(String.Empty, String.Empty, String.Empty)
        { 
        }
        /// <summary>
        /// конструктор
        /// </summary>
        public PfrAbonentXml(string inn, string regNum, string pfrRegNum)
        {
            // A null value here makes XmlSerializer leave the element out, whereas the empty
            // strings from the parameterless constructor write it empty.
            this.Inn = inn;
            this.RegNumber = regNum;
            this.PfrRegNumber = pfrRegNum;
            // Starts empty so callers can add certificates without a null check, and an abonent
            // with no certificates still writes an empty Сертификаты element.
            this.Certs = new List<CertXml>();
        }
    }
}
