namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеалВырРеалЦБ {
        
        private string вырРеалЦБВсField;
        
        private string отклВырЦБОбрField;
        
        private string отклВырЦБНеОбрField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ВырРеалЦБВс {
            get {
                return this.вырРеалЦБВсField;
            }
            set {
                this.вырРеалЦБВсField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ОтклВырЦБОбр {
            get {
                return this.отклВырЦБОбрField;
            }
            set {
                this.отклВырЦБОбрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ОтклВырЦБНеОбр {
            get {
                return this.отклВырЦБНеОбрField;
            }
            set {
                this.отклВырЦБНеОбрField = value;
            }
        }
    }
}
