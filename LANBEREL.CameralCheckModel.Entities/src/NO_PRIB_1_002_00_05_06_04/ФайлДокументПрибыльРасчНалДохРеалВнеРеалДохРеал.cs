namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеал {
        
        private ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеалВырРеал вырРеалField;
        
        private ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеалВырРеалЦБ вырРеалЦБField;
        
        private ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеалВырРеалЦБОбр вырРеалЦБОбрField;
        
        private string вырРеалПредField;
        
        private string вырРеалОпер32Field;
        
        private string вырРеалИтогField;
        
        /// <remarks/>
        public ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеалВырРеал ВырРеал {
            get {
                return this.вырРеалField;
            }
            set {
                this.вырРеалField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеалВырРеалЦБ ВырРеалЦБ {
            get {
                return this.вырРеалЦБField;
            }
            set {
                this.вырРеалЦБField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохРеалВырРеалЦБОбр ВырРеалЦБОбр {
            get {
                return this.вырРеалЦБОбрField;
            }
            set {
                this.вырРеалЦБОбрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ВырРеалПред {
            get {
                return this.вырРеалПредField;
            }
            set {
                this.вырРеалПредField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ВырРеалОпер32 {
            get {
                return this.вырРеалОпер32Field;
            }
            set {
                this.вырРеалОпер32Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ВырРеалИтог {
            get {
                return this.вырРеалИтогField;
            }
            set {
                this.вырРеалИтогField = value;
            }
        }
    }
}
