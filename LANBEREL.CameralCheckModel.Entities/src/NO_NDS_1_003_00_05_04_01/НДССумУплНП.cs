/*
 * Maps one НДССумУплНП element to seven string attributes, none of which is parsed or checked when
 * XmlSerializer reads it. ДатаНачДогИТ and ДатаКонДогИТ are separate text values, so no order
 * between them is enforced here.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class НДССумУплНП
    {
        private string ОКТМОField;

        private string кБКField;

        private string сумПУ_1735Field;

        private string сумПУ_1731Field;

        private string НомДогИТField;

        private string ДатаНачДогИТField;

        private string ДатаКонДогИТField;

        [XmlAttribute("ОКТМО")]
        public string ОКТМО
        {
            get { return this.ОКТМОField; }
            set { this.ОКТМОField = value; }
        }

        [XmlAttribute("КБК")]
        public string КБК
        {
            get { return this.кБКField; }
            set { this.кБКField = value; }
        }

        /// <summary>
        /// The XML name is СумПУ_173.5, keeping both the underscore and a dot, while the property
        /// drops the dot; the two spellings must not be confused when editing.
        /// </summary>
        [XmlAttribute(AttributeName = "СумПУ_173.5")]
        public string СумПУ_1735
        {
            get { return this.сумПУ_1735Field; }
            set { this.сумПУ_1735Field = value; }
        }

        /// <summary>
        /// The same pattern as СумПУ_1735: the XML attribute here is СумПУ_173.1.
        /// </summary>
        [XmlAttribute(AttributeName = "СумПУ_173.1")]
        public string СумПУ_1731
        {
            get { return this.сумПУ_1731Field; }
            set { this.сумПУ_1731Field = value; }
        }

        [XmlAttribute("НомДогИТ")]
        public string НомДогИТ
        {
            get { return this.НомДогИТField; }
            set { this.НомДогИТField = value; }
        }

        [XmlAttribute("ДатаНачДогИТ")]
        public string ДатаНачДогИТ
        {
            get { return this.ДатаНачДогИТField; }
            set { this.ДатаНачДогИТField = value; }
        }

        [XmlAttribute("ДатаКонДогИТ")]
        public string ДатаКонДогИТ
        {
            get { return this.ДатаКонДогИТField; }
            set { this.ДатаКонДогИТField = value; }
        }
    }
}
