namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипАдресОбщийНеструктурированныйАдрес {
        
        private string адресField;

        private bool адресFieldSpecified;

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
