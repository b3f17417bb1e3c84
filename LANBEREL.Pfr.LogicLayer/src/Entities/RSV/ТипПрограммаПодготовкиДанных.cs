namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипПрограммаПодготовкиДанных {
        
        private object названиеПрограммыField;

        private string версияField;

        private bool названиеПрограммыFieldSpecified;

        private bool версияFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object НазваниеПрограммы {
            get {
                return this.названиеПрограммыField;
            }
            set {
                this.названиеПрограммыField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Версия {
            get {
                return this.версияField;
            }
            set {
                this.версияField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НазваниеПрограммыSpecified {
            get {
                return this.названиеПрограммыFieldSpecified;
            }
            set {
                this.названиеПрограммыFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВерсияSpecified {
            get {
                return this.версияFieldSpecified;
            }
            set {
                this.версияFieldSpecified = value;
            }
        }
    }
}
