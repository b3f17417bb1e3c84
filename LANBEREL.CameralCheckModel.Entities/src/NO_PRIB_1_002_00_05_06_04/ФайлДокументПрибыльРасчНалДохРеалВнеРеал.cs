namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльРасчНалДохРеалВнеРеал {
        
        private ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеал дохРеалField;
        
        private ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохВнеРеал дохВнеРеалField;
        
        private string типНПField;
        
        private string серЛицНедрField;
        
        private string номЛицНедрField;
        
        private string видЛицНедрField;
        
        private string номМорМестField;
        
        /// <remarks/>
        public ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеал ДохРеал {
            get {
                return this.дохРеалField;
            }
            set {
                this.дохРеалField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохВнеРеал ДохВнеРеал {
            get {
                return this.дохВнеРеалField;
            }
            set {
                this.дохВнеРеалField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ТипНП {
            get {
                return this.типНПField;
            }
            set {
                this.типНПField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СерЛицНедр {
            get {
                return this.серЛицНедрField;
            }
            set {
                this.серЛицНедрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомЛицНедр {
            get {
                return this.номЛицНедрField;
            }
            set {
                this.номЛицНедрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидЛицНедр {
            get {
                return this.видЛицНедрField;
            }
            set {
                this.видЛицНедрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомМорМест {
            get {
                return this.номМорМестField;
            }
            set {
                this.номМорМестField = value;
            }
        }
    }
}
