namespace LANBEREL.Tax.FormInfrastructure.XmlObjectRepresentation.RO_R13014_1_731_01_05_02_02 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвЮЛУчУчрФЛ {
        
        private ФайлДокументСвЮЛУчУчрФЛУчУчрФЛСод учУчрФЛСодField;
        
        private ФайлДокументСвЮЛУчУчрФЛУчУчрФЛВн учУчрФЛВнField;
        
        private ДоляУстКапТип доляУстКапField;
        
        private ОбъемПравТип свОбъемПравField;
        
        private ЗалЧастДолТип[] залЧастДолField;
        
        private ФайлДокументСвЮЛУчУчрФЛСвДовУправ[] свДовУправField;
        
        private ФайлДокументСвЮЛУчУчрФЛПричВнСв причВнСвField;
        
        private ФайлДокументСвЮЛУчУчрФЛДосСв досСвField;
        
        private bool досСвFieldSpecified;
        
        /// <remarks/>
        public ФайлДокументСвЮЛУчУчрФЛУчУчрФЛСод УчУчрФЛСод {
            get {
                return this.учУчрФЛСодField;
            }
            set {
                this.учУчрФЛСодField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛУчУчрФЛУчУчрФЛВн УчУчрФЛВн {
            get {
                return this.учУчрФЛВнField;
            }
            set {
                this.учУчрФЛВнField = value;
            }
        }
        
        /// <remarks/>
        public ДоляУстКапТип ДоляУстКап {
            get {
                return this.доляУстКапField;
            }
            set {
                this.доляУстКапField = value;
            }
        }
        
        /// <remarks/>
        public ОбъемПравТип СвОбъемПрав {
            get {
                return this.свОбъемПравField;
            }
            set {
                this.свОбъемПравField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ЗалЧастДол")]
        public ЗалЧастДолТип[] ЗалЧастДол {
            get {
                return this.залЧастДолField;
            }
            set {
                this.залЧастДолField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СвДовУправ")]
        public ФайлДокументСвЮЛУчУчрФЛСвДовУправ[] СвДовУправ {
            get {
                return this.свДовУправField;
            }
            set {
                this.свДовУправField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛУчУчрФЛПричВнСв ПричВнСв {
            get {
                return this.причВнСвField;
            }
            set {
                this.причВнСвField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛУчУчрФЛДосСв ДосСв {
            get {
                return this.досСвField;
            }
            set {
                this.досСвField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДосСвSpecified {
            get {
                return this.досСвFieldSpecified;
            }
            set {
                this.досСвFieldSpecified = value;
            }
        }
    }
}
