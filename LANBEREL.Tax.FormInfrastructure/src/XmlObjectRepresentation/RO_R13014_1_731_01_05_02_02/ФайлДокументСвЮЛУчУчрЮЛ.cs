namespace LANBEREL.Tax.FormInfrastructure.XmlObjectRepresentation.RO_R13014_1_731_01_05_02_02 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвЮЛУчУчрЮЛ {
        
        private object itemField;
        
        private ДоляУстКапТип доляУстКапField;
        
        private ОбъемПравТип свОбъемПравField;
        
        private ЗалЧастДолТип[] залЧастДолField;
        
        private ФайлДокументСвЮЛУчУчрЮЛСвДовУправ[] свДовУправField;
        
        private ФайлДокументСвЮЛУчУчрЮЛПричВнСв причВнСвField;
        
        private ФайлДокументСвЮЛУчУчрЮЛДосСв досСвField;
        
        private bool досСвFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("УчУчрЮЛИн", typeof(ФайлДокументСвЮЛУчУчрЮЛУчУчрЮЛИн))]
        [System.Xml.Serialization.XmlElementAttribute("УчУчрЮЛРос", typeof(ФайлДокументСвЮЛУчУчрЮЛУчУчрЮЛРос))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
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
        public ФайлДокументСвЮЛУчУчрЮЛСвДовУправ[] СвДовУправ {
            get {
                return this.свДовУправField;
            }
            set {
                this.свДовУправField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛУчУчрЮЛПричВнСв ПричВнСв {
            get {
                return this.причВнСвField;
            }
            set {
                this.причВнСвField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛУчУчрЮЛДосСв ДосСв {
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
