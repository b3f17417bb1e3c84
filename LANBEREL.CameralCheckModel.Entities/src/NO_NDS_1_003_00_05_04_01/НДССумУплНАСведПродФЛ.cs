/*
 * Holds the ФИОПрод child of type ФИОТип and the ИННФЛПрод attribute for the СведПродФЛ element of
 * НДССумУплНА; ФИОПрод stays null when its element is absent.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class НДССумУплНАСведПродФЛ
    {
        private ФИОТип фИОПродField;

        private string иННФЛПродField;

        [XmlElement("ФИОПрод")]
        public ФИОТип ФИОПрод
        {
            get { return this.фИОПродField; }
            set { this.фИОПродField = value; }
        }

        [XmlAttribute("ИННФЛПрод")]
        public string ИННФЛПрод
        {
            get { return this.иННФЛПродField; }
            set { this.иННФЛПродField = value; }
        }
    }
}
