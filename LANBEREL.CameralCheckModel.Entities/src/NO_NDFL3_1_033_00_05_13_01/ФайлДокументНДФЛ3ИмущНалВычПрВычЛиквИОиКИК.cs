namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_13_01 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3ИмущНалВычПрВычЛиквИОиКИК {
        
        private decimal вычДохЛиквИОField;
        
        private bool вычДохЛиквИОFieldSpecified;
        
        private decimal вычДохПравКИКField;
        
        private bool вычДохПравКИКFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычДохЛиквИО {
            get {
                return this.вычДохЛиквИОField;
            }
            set {
                this.вычДохЛиквИОField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВычДохЛиквИОSpecified {
            get {
                return this.вычДохЛиквИОFieldSpecified;
            }
            set {
                this.вычДохЛиквИОFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычДохПравКИК {
            get {
                return this.вычДохПравКИКField;
            }
            set {
                this.вычДохПравКИКField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВычДохПравКИКSpecified {
            get {
                return this.вычДохПравКИКFieldSpecified;
            }
            set {
                this.вычДохПравКИКFieldSpecified = value;
            }
        }
    }
}
