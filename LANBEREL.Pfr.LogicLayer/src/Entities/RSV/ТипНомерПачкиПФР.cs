namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипНомерПачкиПФР {
        
        private string основнойField;

        private string поПодразделениюField;

        private bool основнойFieldSpecified;

        private bool поПодразделениюFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
        public string Основной {
            get {
                return this.основнойField;
            }
            set {
                this.основнойField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
        public string ПоПодразделению {
            get {
                return this.поПодразделениюField;
            }
            set {
                this.поПодразделениюField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОсновнойSpecified {
            get {
                return this.основнойFieldSpecified;
            }
            set {
                this.основнойFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПоПодразделениюSpecified {
            get {
                return this.поПодразделениюFieldSpecified;
            }
            set {
                this.поПодразделениюFieldSpecified = value;
            }
        }
    }
}
