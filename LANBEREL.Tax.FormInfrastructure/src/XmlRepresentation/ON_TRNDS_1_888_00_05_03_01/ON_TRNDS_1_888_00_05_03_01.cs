namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_03_01 {
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДССведРазд9КнПродСтр {
        
        private СпрКодОшТип спрКодОшField;
        
        private string[] кодВидОперField;
        
        private ФайлДокументПрилТребНДССведРазд9КнПродСтрДокПдтвОпл[] докПдтвОплField;
        
        private СвУчСдТип[] свПокупField;
        
        private СвУчСдТип свПосField;
        
        private ПериодЗапТип периодЗапField;
        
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
        
        public СпрКодОшТип СпрКодОш {
            get {
                return this.спрКодОшField;
            }
            set {
                this.спрКодОшField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("КодВидОпер")]
        public string[] КодВидОпер {
            get {
                return this.кодВидОперField;
            }
            set {
                this.кодВидОперField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ДокПдтвОпл")]
        public ФайлДокументПрилТребНДССведРазд9КнПродСтрДокПдтвОпл[] ДокПдтвОпл {
            get {
                return this.докПдтвОплField;
            }
            set {
                this.докПдтвОплField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СвПокуп")]
        public СвУчСдТип[] СвПокуп {
            get {
                return this.свПокупField;
            }
            set {
                this.свПокупField = value;
            }
        }
        
        public СвУчСдТип СвПос {
            get {
                return this.свПосField;
            }
            set {
                this.свПосField = value;
            }
        }
        
        public ПериодЗапТип ПериодЗап {
            get {
                return this.периодЗапField;
            }
            set {
                this.периодЗапField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомерПор {
            get {
                return this.номерПорField;
            }
            set {
                this.номерПорField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчФПрод {
            get {
                return this.номСчФПродField;
            }
            set {
                this.номСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаСчФПрод {
            get {
                return this.датаСчФПродField;
            }
            set {
                this.датаСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомИспрСчФ {
            get {
                return this.номИспрСчФField;
            }
            set {
                this.номИспрСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрСчФ {
            get {
                return this.датаИспрСчФField;
            }
            set {
                this.датаИспрСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКСчФПрод {
            get {
                return this.номКСчФПродField;
            }
            set {
                this.номКСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаКСчФПрод {
            get {
                return this.датаКСчФПродField;
            }
            set {
                this.датаКСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомИспрКСчФ {
            get {
                return this.номИспрКСчФField;
            }
            set {
                this.номИспрКСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрКСчФ {
            get {
                return this.датаИспрКСчФField;
            }
            set {
                this.датаИспрКСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКВ {
            get {
                return this.оКВField;
            }
            set {
                this.оКВField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФВ {
            get {
                return this.стоимПродСФВField;
            }
            set {
                this.стоимПродСФВField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродСФВSpecified {
            get {
                return this.стоимПродСФВFieldSpecified;
            }
            set {
                this.стоимПродСФВFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФ18 {
            get {
                return this.стоимПродСФ18Field;
            }
            set {
                this.стоимПродСФ18Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродСФ18Specified {
            get {
                return this.стоимПродСФ18FieldSpecified;
            }
            set {
                this.стоимПродСФ18FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФ10 {
            get {
                return this.стоимПродСФ10Field;
            }
            set {
                this.стоимПродСФ10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродСФ10Specified {
            get {
                return this.стоимПродСФ10FieldSpecified;
            }
            set {
                this.стоимПродСФ10FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФ0 {
            get {
                return this.стоимПродСФ0Field;
            }
            set {
                this.стоимПродСФ0Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродСФ0Specified {
            get {
                return this.стоимПродСФ0FieldSpecified;
            }
            set {
                this.стоимПродСФ0FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДССФ18 {
            get {
                return this.сумНДССФ18Field;
            }
            set {
                this.сумНДССФ18Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумНДССФ18Specified {
            get {
                return this.сумНДССФ18FieldSpecified;
            }
            set {
                this.сумНДССФ18FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДССФ10 {
            get {
                return this.сумНДССФ10Field;
            }
            set {
                this.сумНДССФ10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумНДССФ10Specified {
            get {
                return this.сумНДССФ10FieldSpecified;
            }
            set {
                this.сумНДССФ10FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродОсв {
            get {
                return this.стоимПродОсвField;
            }
            set {
                this.стоимПродОсвField = value;
            }
        }
        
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
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДССведРазд91КнПродДЛСтр {
        
        private СпрКодОшТип спрКодОшField;
        
        private string[] кодВидОперField;
        
        private ФайлДокументПрилТребНДССведРазд91КнПродДЛСтрДокПдтвОпл[] докПдтвОплField;
        
        private СвУчСдТип[] свПокупField;
        
        private СвУчСдТип свПосField;
        
        private ПериодЗапТип периодЗапField;
        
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
        
        public СпрКодОшТип СпрКодОш {
            get {
                return this.спрКодОшField;
            }
            set {
                this.спрКодОшField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("КодВидОпер")]
        public string[] КодВидОпер {
            get {
                return this.кодВидОперField;
            }
            set {
                this.кодВидОперField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ДокПдтвОпл")]
        public ФайлДокументПрилТребНДССведРазд91КнПродДЛСтрДокПдтвОпл[] ДокПдтвОпл {
            get {
                return this.докПдтвОплField;
            }
            set {
                this.докПдтвОплField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СвПокуп")]
        public СвУчСдТип[] СвПокуп {
            get {
                return this.свПокупField;
            }
            set {
                this.свПокупField = value;
            }
        }
        
        public СвУчСдТип СвПос {
            get {
                return this.свПосField;
            }
            set {
                this.свПосField = value;
            }
        }
        
        public ПериодЗапТип ПериодЗап {
            get {
                return this.периодЗапField;
            }
            set {
                this.периодЗапField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомерПор {
            get {
                return this.номерПорField;
            }
            set {
                this.номерПорField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчФПрод {
            get {
                return this.номСчФПродField;
            }
            set {
                this.номСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаСчФПрод {
            get {
                return this.датаСчФПродField;
            }
            set {
                this.датаСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомИспрСчФ {
            get {
                return this.номИспрСчФField;
            }
            set {
                this.номИспрСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрСчФ {
            get {
                return this.датаИспрСчФField;
            }
            set {
                this.датаИспрСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКСчФПрод {
            get {
                return this.номКСчФПродField;
            }
            set {
                this.номКСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаКСчФПрод {
            get {
                return this.датаКСчФПродField;
            }
            set {
                this.датаКСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомИспрКСчФ {
            get {
                return this.номИспрКСчФField;
            }
            set {
                this.номИспрКСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрКСчФ {
            get {
                return this.датаИспрКСчФField;
            }
            set {
                this.датаИспрКСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКВ {
            get {
                return this.оКВField;
            }
            set {
                this.оКВField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФВ {
            get {
                return this.стоимПродСФВField;
            }
            set {
                this.стоимПродСФВField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродСФВSpecified {
            get {
                return this.стоимПродСФВFieldSpecified;
            }
            set {
                this.стоимПродСФВFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФ18 {
            get {
                return this.стоимПродСФ18Field;
            }
            set {
                this.стоимПродСФ18Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродСФ18Specified {
            get {
                return this.стоимПродСФ18FieldSpecified;
            }
            set {
                this.стоимПродСФ18FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФ10 {
            get {
                return this.стоимПродСФ10Field;
            }
            set {
                this.стоимПродСФ10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродСФ10Specified {
            get {
                return this.стоимПродСФ10FieldSpecified;
            }
            set {
                this.стоимПродСФ10FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФ0 {
            get {
                return this.стоимПродСФ0Field;
            }
            set {
                this.стоимПродСФ0Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродСФ0Specified {
            get {
                return this.стоимПродСФ0FieldSpecified;
            }
            set {
                this.стоимПродСФ0FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДССФ18 {
            get {
                return this.сумНДССФ18Field;
            }
            set {
                this.сумНДССФ18Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумНДССФ18Specified {
            get {
                return this.сумНДССФ18FieldSpecified;
            }
            set {
                this.сумНДССФ18FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДССФ10 {
            get {
                return this.сумНДССФ10Field;
            }
            set {
                this.сумНДССФ10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумНДССФ10Specified {
            get {
                return this.сумНДССФ10FieldSpecified;
            }
            set {
                this.сумНДССФ10FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродОсв {
            get {
                return this.стоимПродОсвField;
            }
            set {
                this.стоимПродОсвField = value;
            }
        }
        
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
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДССведРазд10ЖУчВыстСчФСтр {
        
        private СпрКодОшТип спрКодОшField;
        
        private string[] кодВидОперField;
        
        private СвУчСдТип свПокупField;
        
        private ФайлДокументПрилТребНДССведРазд10ЖУчВыстСчФСтрСвПосрДеят[] свПосрДеятField;
        
        private ПериодЗапТип периодЗапField;
        
        private string номерПорField;
        
        private string номСчФПродField;
        
        private string датаСчФПродField;
        
        private string номИспрСчФField;
        
        private string датаИспрСчФField;
        
        private string номКСчФПродField;
        
        private string датаКСчФПродField;
        
        private string номИспрКСчФField;
        
        private string датаИспрКСчФField;
        
        public СпрКодОшТип СпрКодОш {
            get {
                return this.спрКодОшField;
            }
            set {
                this.спрКодОшField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("КодВидОпер")]
        public string[] КодВидОпер {
            get {
                return this.кодВидОперField;
            }
            set {
                this.кодВидОперField = value;
            }
        }
        
        public СвУчСдТип СвПокуп {
            get {
                return this.свПокупField;
            }
            set {
                this.свПокупField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СвПосрДеят")]
        public ФайлДокументПрилТребНДССведРазд10ЖУчВыстСчФСтрСвПосрДеят[] СвПосрДеят {
            get {
                return this.свПосрДеятField;
            }
            set {
                this.свПосрДеятField = value;
            }
        }
        
        public ПериодЗапТип ПериодЗап {
            get {
                return this.периодЗапField;
            }
            set {
                this.периодЗапField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомерПор {
            get {
                return this.номерПорField;
            }
            set {
                this.номерПорField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчФПрод {
            get {
                return this.номСчФПродField;
            }
            set {
                this.номСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаСчФПрод {
            get {
                return this.датаСчФПродField;
            }
            set {
                this.датаСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомИспрСчФ {
            get {
                return this.номИспрСчФField;
            }
            set {
                this.номИспрСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрСчФ {
            get {
                return this.датаИспрСчФField;
            }
            set {
                this.датаИспрСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКСчФПрод {
            get {
                return this.номКСчФПродField;
            }
            set {
                this.номКСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаКСчФПрод {
            get {
                return this.датаКСчФПродField;
            }
            set {
                this.датаКСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомИспрКСчФ {
            get {
                return this.номИспрКСчФField;
            }
            set {
                this.номИспрКСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрКСчФ {
            get {
                return this.датаИспрКСчФField;
            }
            set {
                this.датаИспрКСчФField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДССведРазд10ЖУчВыстСчФСтрСвПосрДеят {
        
        private СвУчСдТип свПродField;
        
        private string номСчФОтПродField;
        
        private string датаСчФОтПродField;
        
        private string оКВField;
        
        private decimal стоимТовСчФВсField;
        
        private bool стоимТовСчФВсFieldSpecified;
        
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
        
        public СвУчСдТип СвПрод {
            get {
                return this.свПродField;
            }
            set {
                this.свПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчФОтПрод {
            get {
                return this.номСчФОтПродField;
            }
            set {
                this.номСчФОтПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаСчФОтПрод {
            get {
                return this.датаСчФОтПродField;
            }
            set {
                this.датаСчФОтПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКВ {
            get {
                return this.оКВField;
            }
            set {
                this.оКВField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимТовСчФВс {
            get {
                return this.стоимТовСчФВсField;
            }
            set {
                this.стоимТовСчФВсField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимТовСчФВсSpecified {
            get {
                return this.стоимТовСчФВсFieldSpecified;
            }
            set {
                this.стоимТовСчФВсFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДССчФ {
            get {
                return this.сумНДССчФField;
            }
            set {
                this.сумНДССчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумНДССчФSpecified {
            get {
                return this.сумНДССчФFieldSpecified;
            }
            set {
                this.сумНДССчФFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РазСтКСчФУм {
            get {
                return this.разСтКСчФУмField;
            }
            set {
                this.разСтКСчФУмField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РазСтКСчФУмSpecified {
            get {
                return this.разСтКСчФУмFieldSpecified;
            }
            set {
                this.разСтКСчФУмFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РазСтКСчФУв {
            get {
                return this.разСтКСчФУвField;
            }
            set {
                this.разСтКСчФУвField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РазСтКСчФУвSpecified {
            get {
                return this.разСтКСчФУвFieldSpecified;
            }
            set {
                this.разСтКСчФУвFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РазНДСКСчФУм {
            get {
                return this.разНДСКСчФУмField;
            }
            set {
                this.разНДСКСчФУмField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РазНДСКСчФУмSpecified {
            get {
                return this.разНДСКСчФУмFieldSpecified;
            }
            set {
                this.разНДСКСчФУмFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РазНДСКСчФУв {
            get {
                return this.разНДСКСчФУвField;
            }
            set {
                this.разНДСКСчФУвField = value;
            }
        }
        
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
