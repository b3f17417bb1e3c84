namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипАдресОбщийИностранныйАдрес {
        
        private string кодСтраныField;

        private string названиеСтраныField;

        private string адресField;

        private bool кодСтраныFieldSpecified;

        private bool названиеСтраныFieldSpecified;

        private bool адресFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
        public string КодСтраны {
            get {
                return this.кодСтраныField;
            }
            set {
                this.кодСтраныField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string НазваниеСтраны {
            get {
                return this.названиеСтраныField;
            }
            set {
                this.названиеСтраныField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Адрес {
            get {
                return this.адресField;
            }
            set {
                this.адресField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодСтраныSpecified {
            get {
                return this.кодСтраныFieldSpecified;
            }
            set {
                this.кодСтраныFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НазваниеСтраныSpecified {
            get {
                return this.названиеСтраныFieldSpecified;
            }
            set {
                this.названиеСтраныFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool АдресSpecified {
            get {
                return this.адресFieldSpecified;
            }
            set {
                this.адресFieldSpecified = value;
            }
        }
    }
}
