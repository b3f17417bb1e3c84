/*
 * Holds the НаимПрод and ИННЮЛПрод attributes of the СведПродЮЛ element of НДССумУплНА as strings;
 * each stays null if its attribute is missing.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class НДССумУплНАСведПродЮЛ
    {
        private string наимПродField;

        private string иННЮЛПродField;

        [XmlAttribute("НаимПрод")]
        public string НаимПрод
        {
            get { return this.наимПродField; }
            set { this.наимПродField = value; }
        }

        [XmlAttribute("ИННЮЛПрод")]
        public string ИННЮЛПрод
        {
            get { return this.иННЮЛПродField; }
            set { this.иННЮЛПродField = value; }
        }
    }
}
