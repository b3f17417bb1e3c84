/*
 * Maps the СумОпер1010449 child of НДСНалНеПодтв0 to four string attributes.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class НДСНалНеПодтв0СумОпер1010449
    {
        private string кодОперField;

        private string налБазаField;

        private string КорИсч_164_23Field;

        private string НалВосстField;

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

        /// <summary>
        /// The XML attribute name contains dots, which a C# identifier cannot hold, so the property
        /// uses underscores and XmlAttribute supplies the exact name; changing that string would
        /// stop existing documents from matching.
        /// </summary>
        [XmlAttribute("КорИсч.164.23")]
        public string КорИсч_164_23
        {
            get { return this.КорИсч_164_23Field; }
            set { this.КорИсч_164_23Field = value; }
        }

        [XmlAttribute("НалВосст")]
        public string НалВосст
        {
            get { return this.НалВосстField; }
            set { this.НалВосстField = value; }
        }
    }
}
