namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхВнеРеал {
        
        private string расхВнеРеалВсField;
        
        private string расхВнереалПрДОField;
        
        private string расхВнереалРзрвField;
        
        private string убытРеалПравТрField;
        
        private string расхЛиквОСField;
        
        private string расхШтрафField;
        
        private string расхРынЦБДДField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасхВнеРеалВс {
            get {
                return this.расхВнеРеалВсField;
            }
            set {
                this.расхВнеРеалВсField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасхВнереалПрДО {
            get {
                return this.расхВнереалПрДОField;
            }
            set {
                this.расхВнереалПрДОField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасхВнереалРзрв {
            get {
                return this.расхВнереалРзрвField;
            }
            set {
                this.расхВнереалРзрвField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string УбытРеалПравТр {
            get {
                return this.убытРеалПравТрField;
            }
            set {
                this.убытРеалПравТрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасхЛиквОС {
            get {
                return this.расхЛиквОСField;
            }
            set {
                this.расхЛиквОСField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасхШтраф {
            get {
                return this.расхШтрафField;
            }
            set {
                this.расхШтрафField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасхРынЦБДД {
            get {
                return this.расхРынЦБДДField;
            }
            set {
                this.расхРынЦБДДField = value;
            }
        }
    }
}
