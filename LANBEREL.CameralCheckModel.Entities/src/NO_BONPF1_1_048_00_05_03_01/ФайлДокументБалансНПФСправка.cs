/*
 * Binds the Справка element of БалансНПФ to XML. Unlike the liability sections it has no СумНач or
 * СумКон of its own. It holds seven НачКон children, one nested АрОснСр object and a repeatable
 * ДопНаим list, all created in the constructor. АрОснСр is the only member with its own
 * sub-structure and its own totals, carried in ФайлДокументБалансНПФСправкаАрОснСр.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF1_1_048_00_05_03_01
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class ФайлДокументБалансНПФСправка {
        
        /// <summary>
        /// Nested object, not a plain НачКон: it wraps АрОснСрЛиз and adds its own СумНач and
        /// СумКон attributes.
        /// </summary>
        private ФайлДокументБалансНПФСправкаАрОснСр арОснСрField;
        
        private НачКон товМатХрField;
        
        private List<НачКонНаим> допНаимField;
        
        private НачКон списЗадолжField;
        
        private НачКон обеспечПолучField;
        
        private НачКон обеспечВыдField;
        
        private НачКон износОснСрField;
        
        private НачКон оснСрАрендField;
        
        private НачКон нематАктПолучField;
        
        /// <summary>
        /// Initialises all nine members, the nested АрОснСр included, so any property of a new
        /// instance can be read or drilled into without a null check. XML that omits an element
        /// keeps the empty default.
        /// </summary>
        public ФайлДокументБалансНПФСправка() {
            this.нематАктПолучField = new НачКон();
            this.оснСрАрендField = new НачКон();
            this.износОснСрField = new НачКон();
            this.обеспечВыдField = new НачКон();
            this.обеспечПолучField = new НачКон();
            this.списЗадолжField = new НачКон();
            this.допНаимField = new List<НачКонНаим>();
            this.товМатХрField = new НачКон();
            this.арОснСрField = new ФайлДокументБалансНПФСправкаАрОснСр();
        }
        
        public ФайлДокументБалансНПФСправкаАрОснСр АрОснСр {
            get {
                return this.арОснСрField;
            }
            set {
                this.арОснСрField = value;
            }
        }
        
        public НачКон ТовМатХр {
            get {
                return this.товМатХрField;
            }
            set {
                this.товМатХрField = value;
            }
        }
        
        /// <summary>
        /// Declared between ТовМатХр and СписЗадолж. Each item is written as its own ДопНаим
        /// element, and an empty list writes none.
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
        
        public НачКон СписЗадолж {
            get {
                return this.списЗадолжField;
            }
            set {
                this.списЗадолжField = value;
            }
        }
        
        public НачКон ОбеспечПолуч {
            get {
                return this.обеспечПолучField;
            }
            set {
                this.обеспечПолучField = value;
            }
        }
        
        public НачКон ОбеспечВыд {
            get {
                return this.обеспечВыдField;
            }
            set {
                this.обеспечВыдField = value;
            }
        }
        
        public НачКон ИзносОснСр {
            get {
                return this.износОснСрField;
            }
            set {
                this.износОснСрField = value;
            }
        }
        
        public НачКон ОснСрАренд {
            get {
                return this.оснСрАрендField;
            }
            set {
                this.оснСрАрендField = value;
            }
        }
        
        public НачКон НематАктПолуч {
            get {
                return this.нематАктПолучField;
            }
            set {
                this.нематАктПолучField = value;
            }
        }
    }
}
