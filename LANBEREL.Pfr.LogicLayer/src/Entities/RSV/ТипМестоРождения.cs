namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипМестоРождения {
        
        private ТипМестоРожденияТипМестаРождения типМестаРожденияField;

        private string городРожденияField;

        private string районРожденияField;

        private string регионРожденияField;

        private string странаРожденияField;

        private bool типМестаРожденияFieldSpecified;

        private bool городРожденияFieldSpecified;

        private bool районРожденияFieldSpecified;

        private bool регионРожденияFieldSpecified;

        private bool странаРожденияFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипМестоРожденияТипМестаРождения ТипМестаРождения {
            get {
                return this.типМестаРожденияField;
            }
            set {
                this.типМестаРожденияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ГородРождения {
            get {
                return this.городРожденияField;
            }
            set {
                this.городРожденияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string РайонРождения {
            get {
                return this.районРожденияField;
            }
            set {
                this.районРожденияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string РегионРождения {
            get {
                return this.регионРожденияField;
            }
            set {
                this.регионРожденияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string СтранаРождения {
            get {
                return this.странаРожденияField;
            }
            set {
                this.странаРожденияField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ТипМестаРожденияSpecified {
            get {
                return this.типМестаРожденияFieldSpecified;
            }
            set {
                this.типМестаРожденияFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ГородРожденияSpecified {
            get {
                return this.городРожденияFieldSpecified;
            }
            set {
                this.городРожденияFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РайонРожденияSpecified {
            get {
                return this.районРожденияFieldSpecified;
            }
            set {
                this.районРожденияFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РегионРожденияSpecified {
            get {
                return this.регионРожденияFieldSpecified;
            }
            set {
                this.регионРожденияFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтранаРожденияSpecified {
            get {
                return this.странаРожденияFieldSpecified;
            }
            set {
                this.странаРожденияFieldSpecified = value;
            }
        }
    }
}
