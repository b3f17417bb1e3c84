/*
 * Models one СумВосУпл item of НДССумУпл164: an АдрМННед element of type АдрРФТип, a repeated
 * СведНалГод list of НДССумУпл164СумВосУплСведНалГод, and six attributes held as strings.
 * ДатаВводОН and ДатаНачАмОтч stay as text, so their format is not checked when reading; callers
 * must parse them if they need other types.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{

    public class НДССумУпл164СумВосУпл
    {
        private АдрРФТип адрМННедField;

        /// <summary>
        /// The type is written with its full namespace because this file has no using for
        /// System.Collections.Generic; items serialize as sibling СведНалГод elements.
        /// </summary>
        private System.Collections.Generic.List<НДССумУпл164СумВосУплСведНалГод> сведНалГодField;

        private string наимНедвField;

        private string кодОпНедвField;

        private string датаВводОНField;

        private string датаНачАмОтчField;

        private string стВводОНField;

        private string налВычОНField;

        /// <summary>
        /// Null when the АдрМННед element is absent, and serialization then omits it.
        /// </summary>
        [XmlElement("АдрМННед")]
        public АдрРФТип АдрМННед
        {
            get { return this.адрМННедField; }
            set { this.адрМННедField = value; }
        }

        [XmlElement("СведНалГод")]
        public System.Collections.Generic.List<НДССумУпл164СумВосУплСведНалГод> СведНалГод
        {
            get { return this.сведНалГодField; }
            set { this.сведНалГодField = value; }
        }

        [XmlAttribute("НаимНедв")]
        public string НаимНедв
        {
            get { return this.наимНедвField; }
            set { this.наимНедвField = value; }
        }

        [XmlAttribute("КодОпНедв")]
        public string КодОпНедв
        {
            get { return this.кодОпНедвField; }
            set { this.кодОпНедвField = value; }
        }

        [XmlAttribute("ДатаВводОН")]
        public string ДатаВводОН
        {
            get { return this.датаВводОНField; }
            set { this.датаВводОНField = value; }
        }

        [XmlAttribute("ДатаНачАмОтч")]
        public string ДатаНачАмОтч
        {
            get { return this.датаНачАмОтчField; }
            set { this.датаНачАмОтчField = value; }
        }

        [XmlAttribute("СтВводОН")]
        public string СтВводОН
        {
            get { return this.стВводОНField; }
            set { this.стВводОНField = value; }
        }

        [XmlAttribute("НалВычОН")]
        public string НалВычОН
        {
            get { return this.налВычОНField; }
            set { this.налВычОНField = value; }
        }
    }
}
