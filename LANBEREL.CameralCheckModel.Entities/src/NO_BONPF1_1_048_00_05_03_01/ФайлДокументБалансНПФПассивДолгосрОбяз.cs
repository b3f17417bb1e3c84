/*
 * Binds the ДолгосрОбяз element under БалансНПФ Пассив to XML. Three fixed НачКон children and a
 * repeatable ДопНаим list become child elements. СумНач and СумКон are integer attributes kept as
 * text. The class computes and checks no totals.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF1_1_048_00_05_03_01
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class ФайлДокументБалансНПФПассивДолгосрОбяз {
        
        private НачКон займКредField;
        
        private НачКон отложНалОбязField;
        
        private НачКон прочДолгОбязField;
        
        private List<НачКонНаим> допНаимField;
        
        private string сумНачField;
        
        private string сумКонField;
        
        /// <summary>
        /// Pre-creates every child, so a fresh or partly filled instance has empty objects and an
        /// empty list rather than nulls. XmlSerializer assigns only the members it finds in the
        /// input, so absent elements keep these defaults.
        /// </summary>
        public ФайлДокументБалансНПФПассивДолгосрОбяз() {
            this.допНаимField = new List<НачКонНаим>();
            this.прочДолгОбязField = new НачКон();
            this.отложНалОбязField = new НачКон();
            this.займКредField = new НачКон();
        }
        
        public НачКон ЗаймКред {
            get {
                return this.займКредField;
            }
            set {
                this.займКредField = value;
            }
        }
        
        public НачКон ОтложНалОбяз {
            get {
                return this.отложНалОбязField;
            }
            set {
                this.отложНалОбязField = value;
            }
        }
        
        public НачКон ПрочДолгОбяз {
            get {
                return this.прочДолгОбязField;
            }
            set {
                this.прочДолгОбязField = value;
            }
        }
        
        /// <summary>
        /// XmlElement on a list writes each item as its own ДопНаим element with no wrapper
        /// element; an empty list writes nothing.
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
        /// DataType integer keeps the xs:integer text as a string, so any length of digits passes
        /// through unparsed. A null value leaves the attribute out on write.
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
