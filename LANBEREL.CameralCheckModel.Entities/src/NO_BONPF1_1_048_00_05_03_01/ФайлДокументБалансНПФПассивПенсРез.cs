/*
 * Binds the ПенсРез element under БалансНПФ Пассив to XML: two fixed НачКон children, РезервПокр
 * and СтрахРез, a repeatable ДопНаим list, and СумНач and СумКон integer attributes stored as
 * text. The class does no arithmetic or validation.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF1_1_048_00_05_03_01
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class ФайлДокументБалансНПФПассивПенсРез {
        
        private НачКон резервПокрField;
        
        private НачКон страхРезField;
        
        private List<НачКонНаим> допНаимField;
        
        private string сумНачField;
        
        private string сумКонField;
        
        /// <summary>
        /// Creating both children and the list here means a new or partly read instance never
        /// returns null from РезервПокр, СтрахРез or ДопНаим unless a setter assigns null.
        /// </summary>
        public ФайлДокументБалансНПФПассивПенсРез() {
            this.допНаимField = new List<НачКонНаим>();
            this.страхРезField = new НачКон();
            this.резервПокрField = new НачКон();
        }
        
        public НачКон РезервПокр {
            get {
                return this.резервПокрField;
            }
            set {
                this.резервПокрField = value;
            }
        }
        
        public НачКон СтрахРез {
            get {
                return this.страхРезField;
            }
            set {
                this.страхРезField = value;
            }
        }
        
        /// <summary>
        /// Items appear as repeated ДопНаим elements directly under ПенсРез; an empty list writes
        /// none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДопНаим")]
        public List<НачКонНаим> ДопНаим {
            get {
                return this.допНаимField;
            }
            set {
                this.допНаимField = value;
            }
        }
        
        /// <summary>
        /// Kept as xs:integer text rather than a number, so large values are not limited by Int32;
        /// a null value omits the attribute.
        /// </summary>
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
    }
}
