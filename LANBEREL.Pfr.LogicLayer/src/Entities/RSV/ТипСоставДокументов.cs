namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипСоставДокументов {
        
        private string количествоField;
        
        private ТипНаличиеДокументов[] наличиеДокументовField;

        private bool количествоFieldSpecified;

        private bool наличиеДокументовFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Количество {
            get {
                return this.количествоField;
            }
            set {
                this.количествоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("НаличиеДокументов", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипНаличиеДокументов[] НаличиеДокументов {
            get {
                return this.наличиеДокументовField;
            }
            set {
                this.наличиеДокументовField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоSpecified {
            get {
                return this.количествоFieldSpecified;
            }
            set {
                this.количествоFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НаличиеДокументовSpecified {
            get {
                return this.наличиеДокументовFieldSpecified;
            }
            set {
                this.наличиеДокументовFieldSpecified = value;
            }
        }
    }
}
