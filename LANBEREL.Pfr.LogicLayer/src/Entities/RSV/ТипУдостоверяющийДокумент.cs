namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипУдостоверяющийДокумент {
        
        private ТипУдостоверяющийДокументТипУдостоверяющего типУдостоверяющегоField;

        private ТипДокумент документField;

        private bool типУдостоверяющегоFieldSpecified;

        private bool документFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипУдостоверяющийДокументТипУдостоверяющего ТипУдостоверяющего {
            get {
                return this.типУдостоверяющегоField;
            }
            set {
                this.типУдостоверяющегоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДокумент Документ {
            get {
                return this.документField;
            }
            set {
                this.документField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ТипУдостоверяющегоSpecified {
            get {
                return this.типУдостоверяющегоFieldSpecified;
            }
            set {
                this.типУдостоверяющегоFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДокументSpecified {
            get {
                return this.документFieldSpecified;
            }
            set {
                this.документFieldSpecified = value;
            }
        }
    }
}
