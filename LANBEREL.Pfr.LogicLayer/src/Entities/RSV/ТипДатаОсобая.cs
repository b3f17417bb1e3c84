namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипДатаОсобая {
        
        private string деньField;

        private string месяцField;

        private string годField;

        private bool деньFieldSpecified;

        private bool месяцFieldSpecified;

        private bool годFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string День {
            get {
                return this.деньField;
            }
            set {
                this.деньField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Месяц {
            get {
                return this.месяцField;
            }
            set {
                this.месяцField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="gYear")]
        public string Год {
            get {
                return this.годField;
            }
            set {
                this.годField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДеньSpecified {
            get {
                return this.деньFieldSpecified;
            }
            set {
                this.деньFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool МесяцSpecified {
            get {
                return this.месяцFieldSpecified;
            }
            set {
                this.месяцFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ГодSpecified {
            get {
                return this.годFieldSpecified;
            }
            set {
                this.годFieldSpecified = value;
            }
        }
    }
}
