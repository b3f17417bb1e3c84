namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипНумерация {
        
        private string сокращениеField;

        private string номерField;

        private bool сокращениеFieldSpecified;

        private bool номерFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Сокращение {
            get {
                return this.сокращениеField;
            }
            set {
                this.сокращениеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Номер {
            get {
                return this.номерField;
            }
            set {
                this.номерField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СокращениеSpecified {
            get {
                return this.сокращениеFieldSpecified;
            }
            set {
                this.сокращениеFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерSpecified {
            get {
                return this.номерFieldSpecified;
            }
            set {
                this.номерFieldSpecified = value;
            }
        }
    }
}
