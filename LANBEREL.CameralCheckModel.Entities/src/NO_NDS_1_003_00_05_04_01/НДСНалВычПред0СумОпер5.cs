/*
 * Models one СумОпер5 entry read by XmlSerializer: КодОпер plus four amount attributes, each kept
 * as the raw attribute text, so nothing is parsed or range-checked when a document is loaded.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class НДСНалВычПред0СумОпер5
    {
        private string кодОперField;

        private string налБазаПодField;

        private string налВычПодField;

        private string налБазаНеПодField;

        private string налВычНеПодField;

        /// <summary>
        /// Stored as text, so any leading zeros or formatting in the source attribute survive a
        /// load and save round trip.
        /// </summary>
        [XmlAttribute("КодОпер")]
        public string КодОпер
        {
            get { return this.кодОперField; }
            set { this.кодОперField = value; }
        }

        [XmlAttribute("НалБазаПод")]
        public string НалБазаПод
        {
            get { return this.налБазаПодField; }
            set { this.налБазаПодField = value; }
        }

        [XmlAttribute("НалВычПод")]
        public string НалВычПод
        {
            get { return this.налВычПодField; }
            set { this.налВычПодField = value; }
        }

        [XmlAttribute("НалБазаНеПод")]
        public string НалБазаНеПод
        {
            get { return this.налБазаНеПодField; }
            set { this.налБазаНеПодField = value; }
        }

        [XmlAttribute("НалВычНеПод")]
        public string НалВычНеПод
        {
            get { return this.налВычНеПодField; }
            set { this.налВычНеПодField = value; }
        }
    }
}
