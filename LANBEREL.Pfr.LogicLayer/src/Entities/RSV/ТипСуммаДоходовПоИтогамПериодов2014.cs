using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипСуммаДоходовПоИтогамПериодов2014 {
        private ТипСуммаДоходовПоИтогамПериодов2014КодСтроки кодСтрокиField;

        private decimal суммаДоходаПоПредшествующемуField;

        private decimal суммаДоходаПоТекущемуField;

        private bool кодСтрокиFieldSpecified;

        private bool суммаДоходаПоПредшествующемуFieldSpecified;

        private bool суммаДоходаПоТекущемуFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоходовПоИтогамПериодов2014КодСтроки КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаДоходаПоПредшествующему {
            get {
                return this.суммаДоходаПоПредшествующемуField;
            }
            set {
                this.суммаДоходаПоПредшествующемуField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаДоходаПоТекущему {
            get {
                return this.суммаДоходаПоТекущемуField;
            }
            set {
                this.суммаДоходаПоТекущемуField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодСтрокиSpecified {
            get {
                return this.кодСтрокиFieldSpecified;
            }
            set {
                this.кодСтрокиFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходаПоПредшествующемуSpecified {
            get {
                return this.суммаДоходаПоПредшествующемуFieldSpecified;
            }
            set {
                this.суммаДоходаПоПредшествующемуFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходаПоТекущемуSpecified {
            get {
                return this.суммаДоходаПоТекущемуFieldSpecified;
            }
            set {
                this.суммаДоходаПоТекущемуFieldSpecified = value;
            }
        }
    }
}
