namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльРасчНалРасхРеалВнеРеалУбытПриравн {
        
        private string убытПриравнВсField;
        
        private string убытПрошПерField;
        
        private string сумБезнадДолгField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string УбытПриравнВс {
            get {
                return this.убытПриравнВсField;
            }
            set {
                this.убытПриравнВсField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string УбытПрошПер {
            get {
                return this.убытПрошПерField;
            }
            set {
                this.убытПрошПерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумБезнадДолг {
            get {
                return this.сумБезнадДолгField;
            }
            set {
                this.сумБезнадДолгField = value;
            }
        }
    }
}
