namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_01_04 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументРасчетСВОбязПлатСВУплПревОССПревРасхОСС {
        
        private decimal превРасхСВПерField;
        
        private bool превРасхСВПерFieldSpecified;
        
        private decimal превРасхСВ1МField;
        
        private bool превРасхСВ1МFieldSpecified;
        
        private decimal превРасхСВ2МField;
        
        private bool превРасхСВ2МFieldSpecified;
        
        private decimal превРасхСВ3МField;
        
        private bool превРасхСВ3МFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПревРасхСВПер {
            get {
                return this.превРасхСВПерField;
            }
            set {
                this.превРасхСВПерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПревРасхСВПерSpecified {
            get {
                return this.превРасхСВПерFieldSpecified;
            }
            set {
                this.превРасхСВПерFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПревРасхСВ1М {
            get {
                return this.превРасхСВ1МField;
            }
            set {
                this.превРасхСВ1МField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПревРасхСВ1МSpecified {
            get {
                return this.превРасхСВ1МFieldSpecified;
            }
            set {
                this.превРасхСВ1МFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПревРасхСВ2М {
            get {
                return this.превРасхСВ2МField;
            }
            set {
                this.превРасхСВ2МField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПревРасхСВ2МSpecified {
            get {
                return this.превРасхСВ2МFieldSpecified;
            }
            set {
                this.превРасхСВ2МFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПревРасхСВ3М {
            get {
                return this.превРасхСВ3МField;
            }
            set {
                this.превРасхСВ3МField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПревРасхСВ3МSpecified {
            get {
                return this.превРасхСВ3МFieldSpecified;
            }
            set {
                this.превРасхСВ3МFieldSpecified = value;
            }
        }
    }
}
