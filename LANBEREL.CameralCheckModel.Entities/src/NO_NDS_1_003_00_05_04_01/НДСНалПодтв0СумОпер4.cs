/*
 * Models one СумОпер4 item from the list in НДСНалПодтв0, carrying КодОпер and four amount
 * attributes as raw strings.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class НДСНалПодтв0СумОпер4
    {
        private string кодОперField;

        private string налБазаField;

        private string налВычПодField;

        private string налНеПодField;

        private string налВосстField;

        /// <summary>
        /// Several СумОпер4 items can share a КодОпер value, and nothing here enforces uniqueness,
        /// so lookups by code must handle duplicates.
        /// </summary>
        [XmlAttribute("КодОпер")]
        public string КодОпер
        {
            get { return this.кодОперField; }
            set { this.кодОперField = value; }
        }

        [XmlAttribute("НалБаза")]
        public string НалБаза
        {
            get { return this.налБазаField; }
            set { this.налБазаField = value; }
        }

        [XmlAttribute("НалВычПод")]
        public string НалВычПод
        {
            get { return this.налВычПодField; }
            set { this.налВычПодField = value; }
        }

        [XmlAttribute("НалНеПод")]
        public string НалНеПод
        {
            get { return this.налНеПодField; }
            set { this.налНеПодField = value; }
        }

        [XmlAttribute("НалВосст")]
        public string НалВосст
        {
            get { return this.налВосстField; }
            set { this.налВосстField = value; }
        }
    }
}
