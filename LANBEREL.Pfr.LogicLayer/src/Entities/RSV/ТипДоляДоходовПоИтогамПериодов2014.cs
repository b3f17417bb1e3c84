using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипДоляДоходовПоИтогамПериодов2014 {
        private ТипДоляДоходовПоИтогамПериодов2014КодСтроки кодСтрокиField;

        private decimal доляДоходаПоПредшествующемуField;

        private decimal доляДоходаПоТекущемуField;

        private bool кодСтрокиFieldSpecified;

        private bool доляДоходаПоПредшествующемуFieldSpecified;

        private bool доляДоходаПоТекущемуFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДоляДоходовПоИтогамПериодов2014КодСтроки КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоляДоходаПоПредшествующему {
            get {
                return this.доляДоходаПоПредшествующемуField;
            }
            set {
                this.доляДоходаПоПредшествующемуField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоляДоходаПоТекущему {
            get {
                return this.доляДоходаПоТекущемуField;
            }
            set {
                this.доляДоходаПоТекущемуField = value;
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
        public bool ДоляДоходаПоПредшествующемуSpecified {
            get {
                return this.доляДоходаПоПредшествующемуFieldSpecified;
            }
            set {
                this.доляДоходаПоПредшествующемуFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоляДоходаПоТекущемуSpecified {
            get {
                return this.доляДоходаПоТекущемуFieldSpecified;
            }
            set {
                this.доляДоходаПоТекущемуFieldSpecified = value;
            }
        }
    }
}
