/*
 * Models one НДССумУплНА element: two optional children, СведПродЮЛ and СведПродФЛ, and eight
 * string attributes. XmlSerializer sets each child only when its element occurs, so after a load
 * either, both or neither may be non-null; nothing here makes them exclusive. The amount
 * attributes СумИсчисл, СумИсчислОтгр, СумИсчислОпл and СумИсчислНА are stored independently as
 * text, with no relation between them enforced.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class НДССумУплНА
    {
        private НДССумУплНАСведПродФЛ сведПродФЛField;

        private НДССумУплНАСведПродЮЛ сведПродЮЛField;

        private string кППИноField;

        private string кБКField;

        private string ОКТМОField;

        private string сумИсчислField;

        private string кодОперField;

        private string сумИсчислОтгрField;

        private string сумИсчислОплField;

        private string сумИсчислНАField;

        /// <summary>
        /// The properties list СведПродЮЛ before СведПродФЛ, the reverse of the field order; only
        /// the properties matter to XmlSerializer.
        /// </summary>
        [XmlElement("СведПродЮЛ")]
        public НДССумУплНАСведПродЮЛ СведПродЮЛ
        {
            get { return this.сведПродЮЛField; }
            set { this.сведПродЮЛField = value; }
        }

        [XmlElement("СведПродФЛ")]
        public НДССумУплНАСведПродФЛ СведПродФЛ
        {
            get { return this.сведПродФЛField; }
            set { this.сведПродФЛField = value; }
        }

        /// <summary>
        /// КППИно, КБК and ОКТМО are kept as text, so leading zeros survive a load and save.
        /// </summary>
        [XmlAttribute("КППИно")]
        public string КППИно
        {
            get { return this.кППИноField; }
            set { this.кППИноField = value; }
        }

        [XmlAttribute("КБК")]
        public string КБК
        {
            get { return this.кБКField; }
            set { this.кБКField = value; }
        }

        [XmlAttribute("ОКТМО")]
        public string ОКТМО
        {
            get { return this.ОКТМОField; }
            set { this.ОКТМОField = value; }
        }

        [XmlAttribute("СумИсчисл")]
        public string СумИсчисл
        {
            get { return this.сумИсчислField; }
            set { this.сумИсчислField = value; }
        }

        [XmlAttribute("КодОпер")]
        public string КодОпер
        {
            get { return this.кодОперField; }
            set { this.кодОперField = value; }
        }

        [XmlAttribute("СумИсчислОтгр")]
        public string СумИсчислОтгр
        {
            get { return this.сумИсчислОтгрField; }
            set { this.сумИсчислОтгрField = value; }
        }

        [XmlAttribute("СумИсчислОпл")]
        public string СумИсчислОпл
        {
            get { return this.сумИсчислОплField; }
            set { this.сумИсчислОплField = value; }
        }

        [XmlAttribute("СумИсчислНА")]
        public string СумИсчислНА
        {
            get { return this.сумИсчислНАField; }
            set { this.сумИсчислНАField = value; }
        }
    }
}
