/*
 * Carries five string values that XmlSerializer reads from and writes to attributes of a single
 * element; this element has no child elements. Every value stays text, so no number parsing or
 * range check happens here. An attribute missing from the input leaves its property null.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class НДСНалНеПодтв0СумОпер1010450 
    {
        private string кодОперField;

        private string КорНалБазаУвField;

        private string КорИсч_164_23УвField;

        private string КорНалБазаУмField;

        private string КорИсч_164_23УмField;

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

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "КорНалБазаУв")]
        public string КорНалБазаУв
        {
            get
            {
                return this.КорНалБазаУвField;
            }
            set
            {
                КорНалБазаУвField = value;
            }
        }

        /// <summary>
        /// The XML attribute name contains dots, which a C# identifier cannot hold. The property
        /// therefore uses underscores, and AttributeName keeps the exact dotted spelling. Changing
        /// either side breaks the match, and the value then reads as null with no error.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "КорИсч.164.23Ув")]
        public string КорИсч_164_23Ув
        {
            get
            {
                return this.КорИсч_164_23УвField;
            }
            set
            {
                КорИсч_164_23УвField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "КорНалБазаУм")]
        public string КорНалБазаУм
        {
            get
            {
                return this.КорНалБазаУмField;
            }
            set
            {
                КорНалБазаУмField = value;
            }
        }

        /// <summary>
        /// This uses the same dotted-name mapping as КорИсч_164_23Ув, so the AttributeName spelling
        /// must stay exactly as written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "КорИсч.164.23Ум")]
        public string КорИсч_164_23Ум
        {
            get
            {
                return this.КорИсч_164_23УмField;
            }
            set
            {
                КорИсч_164_23УмField = value;
            }
        }
    }
}
