/*
 * Holds four string values, each mapped by XmlSerializer to an attribute of one element. The
 * properties only pass values to and from private backing fields, with no checks or conversion.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class НДСНалНеПодтв0СумОпер6 
    {
        private string кодОперField;

        private string налБазаField;

        private string сумНал164Field;

        private string налВычНеПодField;

        /// <summary>
        /// AttributeName must match the XML spelling exactly, including case. XmlSerializer skips
        /// unknown attributes by default, so a mismatch leaves КодОпер null on read instead of
        /// failing.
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

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "НалБаза")]
        public string НалБаза
        {
            get
            {
                return this.налБазаField;
            }
            set
            {
                налБазаField = value;
            }
        }

        /// <summary>
        /// СумНал164 stays a string, so any sum built from it must parse the text elsewhere. An
        /// empty attribute gives an empty string, not null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "СумНал164")]
        public string СумНал164
        {
            get
            {
                return this.сумНал164Field;
            }
            set
            {
                сумНал164Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "НалВычНеПод")]
        public string НалВычНеПод
        {
            get
            {
                return this.налВычНеПодField;
            }
            set
            {
                налВычНеПодField = value;
            }
        }
    }
}
