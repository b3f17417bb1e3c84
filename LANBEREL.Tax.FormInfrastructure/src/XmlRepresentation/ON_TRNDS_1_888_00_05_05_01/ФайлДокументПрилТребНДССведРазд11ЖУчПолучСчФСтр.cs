namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_05_01 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтр {
        
        private СпрКодОшТип[] спрКодОшField;
        
        private string[] кодВидОперField;
        
        private СвУчСдТип свПродField;
        
        private СвУчСдТип свКомисField;
        
        private ПериодЗапТип[] периодЗапField;
        
        private string номерПорField;
        
        private string номСчФПродField;
        
        private string датаСчФПродField;
        
        private string номИспрСчФField;
        
        private string датаИспрСчФField;
        
        private string номКСчФПродField;
        
        private string датаКСчФПродField;
        
        private string номИспрКСчФField;
        
        private string датаИспрКСчФField;
        
        private ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд кодВидСдField;
        
        private string оКВField;
        
        private decimal стоимТовСчФВсField;
        
        private decimal сумНДССчФField;
        
        private bool сумНДССчФFieldSpecified;
        
        private decimal разСтКСчФУмField;
        
        private bool разСтКСчФУмFieldSpecified;
        
        private decimal разСтКСчФУвField;
        
        private bool разСтКСчФУвFieldSpecified;
        
        private decimal разНДСКСчФУмField;
        
        private bool разНДСКСчФУмFieldSpecified;
        
        private decimal разНДСКСчФУвField;
        
        private bool разНДСКСчФУвFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СпрКодОш")]
        public СпрКодОшТип[] СпрКодОш {
            get {
                return this.спрКодОшField;
            }
            set {
                this.спрКодОшField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КодВидОпер")]
        public string[] КодВидОпер {
            get {
                return this.кодВидОперField;
            }
            set {
                this.кодВидОперField = value;
            }
        }
        
        /// <remarks/>
        public СвУчСдТип СвПрод {
            get {
                return this.свПродField;
            }
            set {
                this.свПродField = value;
            }
        }
        
        /// <remarks/>
        public СвУчСдТип СвКомис {
            get {
                return this.свКомисField;
            }
            set {
                this.свКомисField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ПериодЗап")]
        public ПериодЗапТип[] ПериодЗап {
            get {
                return this.периодЗапField;
            }
            set {
                this.периодЗапField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомерПор {
            get {
                return this.номерПорField;
            }
            set {
                this.номерПорField = value;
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
        public ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд КодВидСд {
            get {
                return this.кодВидСдField;
            }
            set {
                this.кодВидСдField = value;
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
        public decimal СтоимТовСчФВс {
            get {
                return this.стоимТовСчФВсField;
            }
            set {
                this.стоимТовСчФВсField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДССчФ {
            get {
                return this.сумНДССчФField;
            }
            set {
                this.сумНДССчФField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумНДССчФSpecified {
            get {
                return this.сумНДССчФFieldSpecified;
            }
            set {
                this.сумНДССчФFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РазСтКСчФУм {
            get {
                return this.разСтКСчФУмField;
            }
            set {
                this.разСтКСчФУмField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РазСтКСчФУмSpecified {
            get {
                return this.разСтКСчФУмFieldSpecified;
            }
            set {
                this.разСтКСчФУмFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РазСтКСчФУв {
            get {
                return this.разСтКСчФУвField;
            }
            set {
                this.разСтКСчФУвField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РазСтКСчФУвSpecified {
            get {
                return this.разСтКСчФУвFieldSpecified;
            }
            set {
                this.разСтКСчФУвFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РазНДСКСчФУм {
            get {
                return this.разНДСКСчФУмField;
            }
            set {
                this.разНДСКСчФУмField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РазНДСКСчФУмSpecified {
            get {
                return this.разНДСКСчФУмFieldSpecified;
            }
            set {
                this.разНДСКСчФУмFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РазНДСКСчФУв {
            get {
                return this.разНДСКСчФУвField;
            }
            set {
                this.разНДСКСчФУвField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РазНДСКСчФУвSpecified {
            get {
                return this.разНДСКСчФУвFieldSpecified;
            }
            set {
                this.разНДСКСчФУвFieldSpecified = value;
            }
        }
    }
}
