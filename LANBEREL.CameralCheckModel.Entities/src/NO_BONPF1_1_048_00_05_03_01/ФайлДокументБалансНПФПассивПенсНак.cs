/*
 * Holds only the СумНач and СумКон attributes of the ПенсНак element under БалансНПФ Пассив, as
 * integer text with no child elements.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF1_1_048_00_05_03_01
{
    using System.Xml.Serialization;

    public class ФайлДокументБалансНПФПассивПенсНак {
        
        private string сумНачField;
        
        private string сумКонField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНач {
            get {
                return this.сумНачField;
            }
            set {
                this.сумНачField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумКон {
            get {
                return this.сумКонField;
            }
            set {
                this.сумКонField = value;
            }
        }
        
        /// <summary>
        /// Sets nothing, so both attributes stay null until the XML or a caller supplies them.
        /// </summary>
        public ФайлДокументБалансНПФПассивПенсНак() {
        }
    }
}
