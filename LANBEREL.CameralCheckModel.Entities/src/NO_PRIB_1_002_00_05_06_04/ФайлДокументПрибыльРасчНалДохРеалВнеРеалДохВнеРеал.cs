namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльРасчНалДохРеалВнеРеалДохВнеРеал {
        
        private string внеРеалДохВсField;
        
        private string внеРеалДохПрField;
        
        private string внеРеалДохСтField;
        
        private string внеРеалДохБезвField;
        
        private string внеРеалДохИзлField;
        
        private string внеРеалДохВРасхField;
        
        private string внеРеалДохРынЦБДДField;
        
        private string внеРеалДохКорField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ВнеРеалДохВс {
            get {
                return this.внеРеалДохВсField;
            }
            set {
                this.внеРеалДохВсField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ВнеРеалДохПр {
            get {
                return this.внеРеалДохПрField;
            }
            set {
                this.внеРеалДохПрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ВнеРеалДохСт {
            get {
                return this.внеРеалДохСтField;
            }
            set {
                this.внеРеалДохСтField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ВнеРеалДохБезв {
            get {
                return this.внеРеалДохБезвField;
            }
            set {
                this.внеРеалДохБезвField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ВнеРеалДохИзл {
            get {
                return this.внеРеалДохИзлField;
            }
            set {
                this.внеРеалДохИзлField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ВнеРеалДохВРасх {
            get {
                return this.внеРеалДохВРасхField;
            }
            set {
                this.внеРеалДохВРасхField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ВнеРеалДохРынЦБДД {
            get {
                return this.внеРеалДохРынЦБДДField;
            }
            set {
                this.внеРеалДохРынЦБДДField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ВнеРеалДохКор {
            get {
                return this.внеРеалДохКорField;
            }
            set {
                this.внеРеалДохКорField = value;
            }
        }
    }
}
