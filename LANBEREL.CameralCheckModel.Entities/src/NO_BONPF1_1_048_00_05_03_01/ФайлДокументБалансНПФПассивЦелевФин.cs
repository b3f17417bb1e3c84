/*
 * Binds the ЦелевФин element under БалансНПФ Пассив to XML. It has three fixed НачКон children,
 * СовВклУчр, ДобКапитал and ЦелевСр, a repeatable ДопНаим list, and СумНач and СумКон integer
 * attributes stored as strings. It follows the same layout as the other liability sections, and no
 * sum is derived from the children.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF1_1_048_00_05_03_01
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class ФайлДокументБалансНПФПассивЦелевФин {
        
        private НачКон совВклУчрField;
        
        private НачКон добКапиталField;
        
        private НачКон целевСрField;
        
        private List<НачКонНаим> допНаимField;
        
        private string сумНачField;
        
        private string сумКонField;
        
        /// <summary>
        /// Pre-creates the three children and the list, so readers of a fresh instance get empty
        /// objects instead of null. Elements missing from the input XML keep these defaults.
        /// </summary>
        public ФайлДокументБалансНПФПассивЦелевФин() {
            this.допНаимField = new List<НачКонНаим>();
            this.целевСрField = new НачКон();
            this.добКапиталField = new НачКон();
            this.совВклУчрField = new НачКон();
        }
        
        public НачКон СовВклУчр {
            get {
                return this.совВклУчрField;
            }
            set {
                this.совВклУчрField = value;
            }
        }
        
        public НачКон ДобКапитал {
            get {
                return this.добКапиталField;
            }
            set {
                this.добКапиталField = value;
            }
        }
        
        public НачКон ЦелевСр {
            get {
                return this.целевСрField;
            }
            set {
                this.целевСрField = value;
            }
        }
        
        /// <summary>
        /// Serialised as repeated ДопНаим elements without a wrapper, so their count equals the
        /// list's count.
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
        /// The integer DataType leaves the value as unparsed text; a null value drops the attribute
        /// on write.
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
