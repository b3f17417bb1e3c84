namespace LANBEREL.Tax.FormInfrastructure.XmlObjectRepresentation.RO_R13014_1_731_01_05_02_02 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвЮЛУчУчрРФСубМО {
        
        private ФайлДокументСвЮЛУчУчрРФСубМОСвОргОсущПр[] свОргОсущПрField;
        
        private ФайлДокументСвЮЛУчУчрРФСубМОСвФЛОсущПр[] свФЛОсущПрField;
        
        private ДоляУстКапТип доляУстКапField;
        
        private ОбъемПравТип свОбъемПравField;
        
        private ЗалЧастДолТип[] залЧастДолField;
        
        private ФайлДокументСвЮЛУчУчрРФСубМОСвДовУправ[] свДовУправField;
        
        private ФайлДокументСвЮЛУчУчрРФСубМОПричВнСв причВнСвField;
        
        private ФайлДокументСвЮЛУчУчрРФСубМОДосСв досСвField;

        private bool досСвFieldSpecified;

        private ФайлДокументСвЮЛУчУчрРФСубМОКодВидУчУчр кодВидУчУчрField;
        
        private string кодРегионField;
        
        private string наимМОСодField;
        
        private string наимМОВнField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СвОргОсущПр")]
        public ФайлДокументСвЮЛУчУчрРФСубМОСвОргОсущПр[] СвОргОсущПр {
            get {
                return this.свОргОсущПрField;
            }
            set {
                this.свОргОсущПрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СвФЛОсущПр")]
        public ФайлДокументСвЮЛУчУчрРФСубМОСвФЛОсущПр[] СвФЛОсущПр {
            get {
                return this.свФЛОсущПрField;
            }
            set {
                this.свФЛОсущПрField = value;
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
        public ФайлДокументСвЮЛУчУчрРФСубМОСвДовУправ[] СвДовУправ {
            get {
                return this.свДовУправField;
            }
            set {
                this.свДовУправField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛУчУчрРФСубМОПричВнСв ПричВнСв {
            get {
                return this.причВнСвField;
            }
            set {
                this.причВнСвField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛУчУчрРФСубМОДосСв ДосСв {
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛУчУчрРФСубМОКодВидУчУчр КодВидУчУчр {
            get {
                return this.кодВидУчУчрField;
            }
            set {
                this.кодВидУчУчрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодРегион {
            get {
                return this.кодРегионField;
            }
            set {
                this.кодРегионField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимМОСод {
            get {
                return this.наимМОСодField;
            }
            set {
                this.наимМОСодField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимМОВн {
            get {
                return this.наимМОВнField;
            }
            set {
                this.наимМОВнField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвЮЛУчУчрРФСубМОСвОргОсущПр {
        
        private ФайлДокументСвЮЛУчУчрРФСубМОСвОргОсущПрПричВнСв причВнСвField;
        private string оГРНField;
        
        private string иННЮЛField;
        
        private string наимПолнНеЮЛField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛУчУчрРФСубМОСвОргОсущПрПричВнСв ПричВнСв {
            get {
                return this.причВнСвField;
            }
            set {
                this.причВнСвField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОГРН {
            get {
                return this.оГРНField;
            }
            set {
                this.оГРНField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННЮЛ {
            get {
                return this.иННЮЛField;
            }
            set {
                this.иННЮЛField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимПолнНеЮЛ {
            get {
                return this.наимПолнНеЮЛField;
            }
            set {
                this.наимПолнНеЮЛField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвЮЛСвПИФ {
        
        private ФайлДокументСвЮЛСвПИФСвПИФСод свПИФСодField;
        
        private ФайлДокументСвЮЛСвПИФСвПИФВн свПИФВнField;
        
        private ДоляУстКапТип доляУстКапField;
        
        private ОбъемПравТип свОбъемПравField;
        
        private ЗалЧастДолТип[] залЧастДолField;

        private ФайлДокументСвЮЛСвПИФПричВнСв причВнСвField;

        private ФайлДокументСвЮЛСвПИФДосСв досСвField;

        private bool досСвFieldSpecified;

        /// <remarks/>
        public ФайлДокументСвЮЛСвПИФСвПИФСод СвПИФСод {
            get {
                return this.свПИФСодField;
            }
            set {
                this.свПИФСодField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛСвПИФСвПИФВн СвПИФВн {
            get {
                return this.свПИФВнField;
            }
            set {
                this.свПИФВнField = value;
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
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛСвПИФПричВнСв ПричВнСв {
            get {
                return this.причВнСвField;
            }
            set {
                this.причВнСвField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛСвПИФДосСв ДосСв {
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвЮЛДогИнвТов {
        
        private ФайлДокументСвЮЛДогИнвТовСвИнПрДогСод свИнПрДогСодField;
        
        private ФайлДокументСвЮЛДогИнвТовСвИнПрДогВн свИнПрДогВнField;
        
        private ДоляУстКапТип доляУстКапField;
        
        private ОбъемПравТип свОбъемПравField;
        
        private ЗалЧастДолТип[] залЧастДолField;

        private ФайлДокументСвЮЛДогИнвТовПричВнСв причВнСвField;

        private ФайлДокументСвЮЛДогИнвТовДосСв досСвField;

        private bool досСвFieldSpecified;

        /// <remarks/>
        public ФайлДокументСвЮЛДогИнвТовСвИнПрДогСод СвИнПрДогСод {
            get {
                return this.свИнПрДогСодField;
            }
            set {
                this.свИнПрДогСодField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвЮЛДогИнвТовСвИнПрДогВн СвИнПрДогВн {
            get {
                return this.свИнПрДогВнField;
            }
            set {
                this.свИнПрДогВнField = value;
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
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛДогИнвТовПричВнСв ПричВнСв {
            get {
                return this.причВнСвField;
            }
            set {
                this.причВнСвField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛДогИнвТовДосСв ДосСв {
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвЮЛДогИнвТовСвИнПрДогВнИнПрДогИнвТов {
        
        private ФайлДокументСвЮЛДогИнвТовСвИнПрДогВнИнПрДогИнвТовСвНотариус свНотариусField;

        private string наимДогField;
        
        private string регНомерДогField;
        
        private string датаДогField;
        
        /// <remarks/>
        public ФайлДокументСвЮЛДогИнвТовСвИнПрДогВнИнПрДогИнвТовСвНотариус СвНотариус {
            get {
                return this.свНотариусField;
            }
            set {
                this.свНотариусField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимДог {
            get {
                return this.наимДогField;
            }
            set {
                this.наимДогField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РегНомерДог {
            get {
                return this.регНомерДогField;
            }
            set {
                this.регНомерДогField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДог {
            get {
                return this.датаДогField;
            }
            set {
                this.датаДогField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвЮЛСвЛицБезДов {
        
        private object itemField;

        private ФайлДокументСвЮЛСвЛицБезДовПричВнСв причВнСвField;

        private ФайлДокументСвЮЛСвЛицБезДовДосСв досСвField;

        private bool досСвFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СвФЛБезДов", typeof(ФайлДокументСвЮЛСвЛицБезДовСвФЛБезДов))]
        [System.Xml.Serialization.XmlElementAttribute("СвЮЛБезДов", typeof(ФайлДокументСвЮЛСвЛицБезДовСвЮЛБезДов))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛСвЛицБезДовПричВнСв ПричВнСв {
            get {
                return this.причВнСвField;
            }
            set {
                this.причВнСвField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛСвЛицБезДовДосСв ДосСв {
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
