namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_01_04 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументРасчетСВОбязПлатСВУплПревОССУплПерОСС {
        
        private decimal сумСВУплПерField;
        
        private bool сумСВУплПерFieldSpecified;
        
        private decimal сумСВУпл1МField;
        
        private bool сумСВУпл1МFieldSpecified;
        
        private decimal сумСВУпл2МField;
        
        private bool сумСВУпл2МFieldSpecified;
        
        private decimal сумСВУпл3МField;
        
        private bool сумСВУпл3МFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумСВУплПер {
            get {
                return this.сумСВУплПерField;
            }
            set {
                this.сумСВУплПерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумСВУплПерSpecified {
            get {
                return this.сумСВУплПерFieldSpecified;
            }
            set {
                this.сумСВУплПерFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумСВУпл1М {
            get {
                return this.сумСВУпл1МField;
            }
            set {
                this.сумСВУпл1МField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумСВУпл1МSpecified {
            get {
                return this.сумСВУпл1МFieldSpecified;
            }
            set {
                this.сумСВУпл1МFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумСВУпл2М {
            get {
                return this.сумСВУпл2МField;
            }
            set {
                this.сумСВУпл2МField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумСВУпл2МSpecified {
            get {
                return this.сумСВУпл2МFieldSpecified;
            }
            set {
                this.сумСВУпл2МFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумСВУпл3М {
            get {
                return this.сумСВУпл3МField;
            }
            set {
                this.сумСВУпл3МField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумСВУпл3МSpecified {
            get {
                return this.сумСВУпл3МFieldSpecified;
            }
            set {
                this.сумСВУпл3МFieldSpecified = value;
            }
        }
    }
}
