namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OTTRNDS_1_887_00_05_02_01 {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ФайлДокументСведТреб {
        
        private ФайлДокументСведТребКнигаПокуп книгаПокупField;
        
        private ФайлДокументСведТребКнигаПокупДЛ книгаПокупДЛField;
        
        private ФайлДокументСведТребКнигаПрод книгаПродField;
        
        private ФайлДокументСведТребКнигаПродДЛ книгаПродДЛField;
        
        private ФайлДокументСведТребЖУчВыстСчФ жУчВыстСчФField;
        
        private ФайлДокументСведТребЖУчПолучСчФ жУчПолучСчФField;
        
        private ФайлДокументСведТребВыстСчФ_1735 выстСчФ_1735Field;
        
        private ФайлДокументСведТребСведКС[] сведКСField;
        
        private ФайлДокументСведТребНетКнигаПрод нетКнигаПродField;
        
        private string пояснИнОснField;
        
        /// <remarks/>
        public ФайлДокументСведТребКнигаПокуп КнигаПокуп {
            get {
                return this.книгаПокупField;
            }
            set {
                this.книгаПокупField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСведТребКнигаПокупДЛ КнигаПокупДЛ {
            get {
                return this.книгаПокупДЛField;
            }
            set {
                this.книгаПокупДЛField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСведТребКнигаПрод КнигаПрод {
            get {
                return this.книгаПродField;
            }
            set {
                this.книгаПродField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСведТребКнигаПродДЛ КнигаПродДЛ {
            get {
                return this.книгаПродДЛField;
            }
            set {
                this.книгаПродДЛField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСведТребЖУчВыстСчФ ЖУчВыстСчФ {
            get {
                return this.жУчВыстСчФField;
            }
            set {
                this.жУчВыстСчФField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСведТребЖУчПолучСчФ ЖУчПолучСчФ {
            get {
                return this.жУчПолучСчФField;
            }
            set {
                this.жУчПолучСчФField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ВыстСчФ_173.5")]
        public ФайлДокументСведТребВыстСчФ_1735 ВыстСчФ_1735 {
            get {
                return this.выстСчФ_1735Field;
            }
            set {
                this.выстСчФ_1735Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведКС")]
        public ФайлДокументСведТребСведКС[] СведКС {
            get {
                return this.сведКСField;
            }
            set {
                this.сведКСField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСведТребНетКнигаПрод НетКнигаПрод {
            get {
                return this.нетКнигаПродField;
            }
            set {
                this.нетКнигаПродField = value;
            }
        }
        
        /// <remarks/>
        public string ПояснИнОсн {
            get {
                return this.пояснИнОснField;
            }
            set {
                this.пояснИнОснField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class КнПокСтрТип {
        
        private КнПокСтрТипКодВидОпер[] кодВидОперField;
        
        private ДокПдтвОплТип[] докПдтвОплField;
        
        private string[] датаУчТовField;
        
        private СвУчСдТип[] свПродField;
        
        private СвУчСдТип свПосField;
        
        private string номСчФПродField;
        
        private string датаСчФПродField;
        
        private string номИспрСчФField;
        
        private string датаИспрСчФField;
        
        private string номКСчФПродField;
        
        private string датаКСчФПродField;
        
        private string номИспрКСчФField;
        
        private string датаИспрКСчФField;
        
        private string номТДField;
        
        private string оКВField;
        
        private decimal стоимПокупВField;
        
        private bool стоимПокупВFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КодВидОпер")]
        public КнПокСтрТипКодВидОпер[] КодВидОпер {
            get {
                return this.кодВидОперField;
            }
            set {
                this.кодВидОперField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ДокПдтвОпл")]
        public ДокПдтвОплТип[] ДокПдтвОпл {
            get {
                return this.докПдтвОплField;
            }
            set {
                this.докПдтвОплField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ДатаУчТов")]
        public string[] ДатаУчТов {
            get {
                return this.датаУчТовField;
            }
            set {
                this.датаУчТовField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СвПрод")]
        public СвУчСдТип[] СвПрод {
            get {
                return this.свПродField;
            }
            set {
                this.свПродField = value;
            }
        }
        
        /// <remarks/>
        public СвУчСдТип СвПос {
            get {
                return this.свПосField;
            }
            set {
                this.свПосField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчФПрод {
            get {
                return this.номСчФПродField;
            }
            set {
                this.номСчФПродField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаСчФПрод {
            get {
                return this.датаСчФПродField;
            }
            set {
                this.датаСчФПродField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомИспрСчФ {
            get {
                return this.номИспрСчФField;
            }
            set {
                this.номИспрСчФField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрСчФ {
            get {
                return this.датаИспрСчФField;
            }
            set {
                this.датаИспрСчФField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКСчФПрод {
            get {
                return this.номКСчФПродField;
            }
            set {
                this.номКСчФПродField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаКСчФПрод {
            get {
                return this.датаКСчФПродField;
            }
            set {
                this.датаКСчФПродField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомИспрКСчФ {
            get {
                return this.номИспрКСчФField;
            }
            set {
                this.номИспрКСчФField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрКСчФ {
            get {
                return this.датаИспрКСчФField;
            }
            set {
                this.датаИспрКСчФField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомТД {
            get {
                return this.номТДField;
            }
            set {
                this.номТДField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКВ {
            get {
                return this.оКВField;
            }
            set {
                this.оКВField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПокупВ {
            get {
                return this.стоимПокупВField;
            }
            set {
                this.стоимПокупВField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПокупВSpecified {
            get {
                return this.стоимПокупВFieldSpecified;
            }
            set {
                this.стоимПокупВFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ДокПдтвОплТип {
        
        private string номДокПдтвОплField;
        
        private string датаДокПдтвОплField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомДокПдтвОпл {
            get {
                return this.номДокПдтвОплField;
            }
            set {
                this.номДокПдтвОплField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДокПдтвОпл {
            get {
                return this.датаДокПдтвОплField;
            }
            set {
                this.датаДокПдтвОплField = value;
            }
        }
    }
}
