/*
 * Binds the КраткосрОбяз element under БалансНПФ Пассив to XML. It has five fixed НачКон children,
 * a repeatable ДопНаим list, and СумНач and СумКон integer attributes stored as strings. The shape
 * matches the ДолгосрОбяз class, but with ЗаймКред, КредитЗадолж, ДоходБудущ, РезервПредРасх and
 * ПрочКраткОбяз as its fixed rows. The class parses no amounts and checks no totals.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF1_1_048_00_05_03_01
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class ФайлДокументБалансНПФПассивКраткосрОбяз {
        
        private НачКон займКредField;
        
        private НачКон кредитЗадолжField;
        
        private НачКон доходБудущField;
        
        private НачКон резервПредРасхField;
        
        private НачКон прочКраткОбязField;
        
        private List<НачКонНаим> допНаимField;
        
        private string сумНачField;
        
        private string сумКонField;
        
        /// <summary>
        /// Builds all five НачКон children and the list before any member is read, so callers can
        /// walk into ЗаймКред or ПрочКраткОбяз without null checks on a new instance. Elements
        /// missing from parsed XML keep these empty objects.
        /// </summary>
        public ФайлДокументБалансНПФПассивКраткосрОбяз() {
            this.допНаимField = new List<НачКонНаим>();
            this.прочКраткОбязField = new НачКон();
            this.резервПредРасхField = new НачКон();
            this.доходБудущField = new НачКон();
            this.кредитЗадолжField = new НачКон();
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
        
        public НачКон КредитЗадолж {
            get {
                return this.кредитЗадолжField;
            }
            set {
                this.кредитЗадолжField = value;
            }
        }
        
        public НачКон ДоходБудущ {
            get {
                return this.доходБудущField;
            }
            set {
                this.доходБудущField = value;
            }
        }
        
        public НачКон РезервПредРасх {
            get {
                return this.резервПредРасхField;
            }
            set {
                this.резервПредРасхField = value;
            }
        }
        
        public НачКон ПрочКраткОбяз {
            get {
                return this.прочКраткОбязField;
            }
            set {
                this.прочКраткОбязField = value;
            }
        }
        
        /// <summary>
        /// Each list item is written as a separate ДопНаим element beside the fixed children, not
        /// inside a wrapper; an empty list writes nothing.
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
        /// Stays a string so that values beyond the Int32 range survive reading and writing. Any
        /// parsing is left to the code that reads it.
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
        
        /// <summary>
        /// Same rule as СумНач; null leaves the СумКон attribute out when writing.
        /// </summary>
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
