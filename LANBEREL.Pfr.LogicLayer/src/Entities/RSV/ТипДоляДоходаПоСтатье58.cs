using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипДоляДоходаПоСтатье58 {
        private ТипДоляДоходаПоСтатье58КодСтроки кодСтрокиField;

        private decimal доляДоходаField;

        private bool кодСтрокиFieldSpecified;

        private bool доляДоходаFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДоляДоходаПоСтатье58КодСтроки КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоляДохода {
            get {
                return this.доляДоходаField;
            }
            set {
                this.доляДоходаField = value;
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
        public bool ДоляДоходаSpecified {
            get {
                return this.доляДоходаFieldSpecified;
            }
            set {
                this.доляДоходаFieldSpecified = value;
            }
        }
    }
}
