namespace LANBEREL.Tax.FormInfrastructure.XmlObjectRepresentation.RO_R13014_1_731_01_05_02_02 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвЮЛУчУчрФЛУчУчрФЛВн {
        
        private ФИОПрТип фИОField;
        
        private СведРождТип свРождField;
        
        private ГражданТип свГраждField;
        
        private УдЛичнФЛТип удЛичнФЛField;
        
        private string иННФЛField;
        
        private ФайлДокументСвЮЛУчУчрФЛУчУчрФЛВнПол полField;
        
        private bool полFieldSpecified;
        
        private string оГРНИПField;
        
        /// <remarks/>
        public ФИОПрТип ФИО {
            get {
                return this.фИОField;
            }
            set {
                this.фИОField = value;
            }
        }
        
        /// <remarks/>
        public СведРождТип СвРожд {
            get {
                return this.свРождField;
            }
            set {
                this.свРождField = value;
            }
        }
        
        /// <remarks/>
        public ГражданТип СвГражд {
            get {
                return this.свГраждField;
            }
            set {
                this.свГраждField = value;
            }
        }
        
        /// <remarks/>
        public УдЛичнФЛТип УдЛичнФЛ {
            get {
                return this.удЛичнФЛField;
            }
            set {
                this.удЛичнФЛField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННФЛ {
            get {
                return this.иННФЛField;
            }
            set {
                this.иННФЛField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛУчУчрФЛУчУчрФЛВнПол Пол {
            get {
                return this.полField;
            }
            set {
                this.полField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПолSpecified {
            get {
                return this.полFieldSpecified;
            }
            set {
                this.полFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОГРНИП {
            get {
                return this.оГРНИПField;
            }
            set {
                this.оГРНИПField = value;
            }
        }
    }
}
