/*
 * Describes one СумОпер7 child element that is collected into НДСОперНеНал.СумОпер7. It holds four
 * string attributes, kept as text exactly as they appear in the XML.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class НДСОперНеНалСумОпер7 
    {
        private string кодОперField;

        private string стРеалТовField;

        private string стПриобТовField;

        private string налНеВычField;

        /// <summary>
        /// Nothing here checks КодОпер for presence or uniqueness. Two list entries may share a
        /// code, and a missing attribute leaves null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "КодОпер")]
        public string КодОпер
        {
            get
            {
                return this.кодОперField;
            }
            set
            {
                кодОперField = value;
            }
        }

        /// <summary>
        /// Amounts such as СтРеалТов stay strings, so any arithmetic must parse them elsewhere. An
        /// empty attribute yields an empty string rather than null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "СтРеалТов")]
        public string СтРеалТов
        {
            get
            {
                return this.стРеалТовField;
            }
            set
            {
                стРеалТовField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "СтПриобТов")]
        public string СтПриобТов
        {
            get
            {
                return this.стПриобТовField;
            }
            set
            {
                стПриобТовField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "НалНеВыч")]
        public string НалНеВыч
        {
            get
            {
                return this.налНеВычField;
            }
            set
            {
                налНеВычField = value;
            }
        }
    }
}
