/*
 * Models one СведНалГод entry inside НДССумУпл164СумВосУпл, mapping the ГодОтч, ДатаИсп170,
 * ДоляНеОбл and НалГод attributes to strings.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class НДССумУпл164СумВосУплСведНалГод
    {
        private string годОтчField;

        private string датаИсп170Field;

        private string доляНеОблField;

        private string налГодField;

        [XmlAttribute("ГодОтч")]
        public string ГодОтч
        {
            get { return this.годОтчField; }
            set { this.годОтчField = value; }
        }

        [XmlAttribute("ДатаИсп170")]
        public string ДатаИсп170
        {
            get { return this.датаИсп170Field; }
            set { this.датаИсп170Field = value; }
        }

        /// <summary>
        /// Kept as the attribute text and neither parsed nor bounded here; code that does
        /// arithmetic with it must parse it in a culture-independent way.
        /// </summary>
        [XmlAttribute("ДоляНеОбл")]
        public string ДоляНеОбл
        {
            get { return this.доляНеОблField; }
            set { this.доляНеОблField = value; }
        }

        [XmlAttribute("НалГод")]
        public string НалГод
        {
            get { return this.налГодField; }
            set { this.налГодField = value; }
        }
    }
}
