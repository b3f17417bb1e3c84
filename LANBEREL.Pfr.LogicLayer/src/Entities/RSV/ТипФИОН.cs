namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипФИОН {
        
        private string фамилияField;

        private string имяField;

        private string отчествоField;

        private bool фамилияFieldSpecified;

        private bool имяFieldSpecified;

        private bool отчествоFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Фамилия {
            get {
                return this.фамилияField;
            }
            set {
                this.фамилияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Имя {
            get {
                return this.имяField;
            }
            set {
                this.имяField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Отчество {
            get {
                return this.отчествоField;
            }
            set {
                this.отчествоField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ФамилияSpecified {
            get {
                return this.фамилияFieldSpecified;
            }
            set {
                this.фамилияFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИмяSpecified {
            get {
                return this.имяFieldSpecified;
            }
            set {
                this.имяFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОтчествоSpecified {
            get {
                return this.отчествоFieldSpecified;
            }
            set {
                this.отчествоFieldSpecified = value;
            }
        }
    }
}
