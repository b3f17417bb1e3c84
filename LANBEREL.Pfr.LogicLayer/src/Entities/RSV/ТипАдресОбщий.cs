namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипАдресОбщий {
        
        private ТипТипАдреса типАдресаField;

        private string индексField;

        private object itemField;

        private bool типАдресаFieldSpecified;

        private bool индексFieldSpecified;

        private bool itemFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипТипАдреса ТипАдреса {
            get {
                return this.типАдресаField;
            }
            set {
                this.типАдресаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Индекс {
            get {
                return this.индексField;
            }
            set {
                this.индексField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ИностранныйАдрес", typeof(ТипАдресОбщийИностранныйАдрес), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("НеструктурированныйАдрес", typeof(ТипАдресОбщийНеструктурированныйАдрес), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("РоссийскийАдрес", typeof(ТипАдресОбщийРоссийскийАдрес), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ТипАдресаSpecified {
            get {
                return this.типАдресаFieldSpecified;
            }
            set {
                this.типАдресаFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИндексSpecified {
            get {
                return this.индексFieldSpecified;
            }
            set {
                this.индексFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemSpecified {
            get {
                return this.itemFieldSpecified;
            }
            set {
                this.itemFieldSpecified = value;
            }
        }
    }
}
