namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипГеография {
        
        private string географическоеНазваниеField;

        private string сокращениеField;

        private bool географическоеНазваниеFieldSpecified;

        private bool сокращениеFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ГеографическоеНазвание {
            get {
                return this.географическоеНазваниеField;
            }
            set {
                this.географическоеНазваниеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Сокращение {
            get {
                return this.сокращениеField;
            }
            set {
                this.сокращениеField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ГеографическоеНазваниеSpecified {
            get {
                return this.географическоеНазваниеFieldSpecified;
            }
            set {
                this.географическоеНазваниеFieldSpecified = value;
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
    }
}
