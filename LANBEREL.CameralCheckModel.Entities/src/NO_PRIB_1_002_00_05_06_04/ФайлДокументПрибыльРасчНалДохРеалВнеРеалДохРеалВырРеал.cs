namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеалВырРеал {
        
        private string вырРеалВсField;
        
        private string вырРеалТовСобField;
        
        private string вырРеалТовПокField;
        
        private string вырРеалИмПравField;
        
        private string вырРеалИмПрочField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ВырРеалВс {
            get {
                return this.вырРеалВсField;
            }
            set {
                this.вырРеалВсField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ВырРеалТовСоб {
            get {
                return this.вырРеалТовСобField;
            }
            set {
                this.вырРеалТовСобField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ВырРеалТовПок {
            get {
                return this.вырРеалТовПокField;
            }
            set {
                this.вырРеалТовПокField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ВырРеалИмПрав {
            get {
                return this.вырРеалИмПравField;
            }
            set {
                this.вырРеалИмПравField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ВырРеалИмПроч {
            get {
                return this.вырРеалИмПрочField;
            }
            set {
                this.вырРеалИмПрочField = value;
            }
        }
    }
}
