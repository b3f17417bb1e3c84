namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_01_01 {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class ФайлДокументПрилТребНДССведРазд9КнПродСтр {
        
        private СпрКодОшТип спрКодОшField;
        
        private string[] кодВидОперField;
        
        private ФайлДокументПрилТребНДССведРазд9КнПродСтрДокПдтвОпл[] докПдтвОплField;
        
        private СвУчСдТип[] свПокупField;
        
        private СвУчСдТип свПосField;
        
        private string номерПорField;
        
        private string номСчФПродField;
        
        private string датаСчФПродField;
        
        private string номИспрСчФField;
        
        private string датаИспрСчФField;
        
        private string номКСчФПродField;
        
        private string датаКСчФПродField;
        
        private string номИспрКСчФField;
        
        private string датаИспрКСчФField;
        
        private string оКВField;
        
        private decimal стоимПродСФВField;
        
        private bool стоимПродСФВFieldSpecified;
        
        private decimal стоимПродСФ18Field;
        
        private bool стоимПродСФ18FieldSpecified;
        
        private decimal стоимПродСФ10Field;
        
        private bool стоимПродСФ10FieldSpecified;
        
        private decimal стоимПродСФ0Field;
        
        private bool стоимПродСФ0FieldSpecified;
        
        private decimal сумНДССФ18Field;
        
        private bool сумНДССФ18FieldSpecified;
        
        private decimal сумНДССФ10Field;
        
        private bool сумНДССФ10FieldSpecified;
        
        private decimal стоимПродОсвField;
        
        private bool стоимПродОсвFieldSpecified;

        /// <remarks/>
        public СпрКодОшТип СпрКодОш {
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
        [System.Xml.Serialization.XmlElementAttribute("ДокПдтвОпл")]
        public ФайлДокументПрилТребНДССведРазд9КнПродСтрДокПдтвОпл[] ДокПдтвОпл {
            get {
                return this.докПдтвОплField;
            }
            set {
                this.докПдтвОплField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СвПокуп")]
        public СвУчСдТип[] СвПокуп {
            get {
                return this.свПокупField;
            }
            set {
                this.свПокупField = value;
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
        public decimal СтоимПродСФВ {
            get {
                return this.стоимПродСФВField;
            }
            set {
                this.стоимПродСФВField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродСФВSpecified {
            get {
                return this.стоимПродСФВFieldSpecified;
            }
            set {
                this.стоимПродСФВFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФ18 {
            get {
                return this.стоимПродСФ18Field;
            }
            set {
                this.стоимПродСФ18Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродСФ18Specified {
            get {
                return this.стоимПродСФ18FieldSpecified;
            }
            set {
                this.стоимПродСФ18FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФ10 {
            get {
                return this.стоимПродСФ10Field;
            }
            set {
                this.стоимПродСФ10Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродСФ10Specified {
            get {
                return this.стоимПродСФ10FieldSpecified;
            }
            set {
                this.стоимПродСФ10FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФ0 {
            get {
                return this.стоимПродСФ0Field;
            }
            set {
                this.стоимПродСФ0Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродСФ0Specified {
            get {
                return this.стоимПродСФ0FieldSpecified;
            }
            set {
                this.стоимПродСФ0FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДССФ18 {
            get {
                return this.сумНДССФ18Field;
            }
            set {
                this.сумНДССФ18Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумНДССФ18Specified {
            get {
                return this.сумНДССФ18FieldSpecified;
            }
            set {
                this.сумНДССФ18FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДССФ10 {
            get {
                return this.сумНДССФ10Field;
            }
            set {
                this.сумНДССФ10Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумНДССФ10Specified {
            get {
                return this.сумНДССФ10FieldSpecified;
            }
            set {
                this.сумНДССФ10FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродОсв {
            get {
                return this.стоимПродОсвField;
            }
            set {
                this.стоимПродОсвField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродОсвSpecified {
            get {
                return this.стоимПродОсвFieldSpecified;
            }
            set {
                this.стоимПродОсвFieldSpecified = value;
            }
        }
    }
}
