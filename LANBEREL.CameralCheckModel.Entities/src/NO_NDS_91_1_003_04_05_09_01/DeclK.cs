namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_91_1_003_04_05_09_01 {
    using System.Xml.Serialization;
        
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументКнигаПродДЛ {
        
        private ФайлДокументКнигаПродДЛКнПродДЛСтр[] кнПродДЛСтрField;
        
        private decimal итСтПродКПр20Field;
        
        private bool итСтПродКПр20FieldSpecified;
        
        private decimal итСтПродКПр18Field;
        
        private bool итСтПродКПр18FieldSpecified;
        
        private decimal итСтПродКПр10Field;
        
        private bool итСтПродКПр10FieldSpecified;
        
        private decimal итСтПродКПр0Field;
        
        private bool итСтПродКПр0FieldSpecified;
        
        private decimal сумНДСИтКПр20Field;
        
        private bool сумНДСИтКПр20FieldSpecified;
        
        private decimal сумНДСИтКПр18Field;
        
        private bool сумНДСИтКПр18FieldSpecified;
        
        private decimal сумНДСИтКПр10Field;
        
        private bool сумНДСИтКПр10FieldSpecified;
        
        private decimal итСтПродОсвКПрField;
        
        private bool итСтПродОсвКПрFieldSpecified;
        
        private decimal стПродВсП1Р9_20Field;
        
        private bool стПродВсП1Р9_20FieldSpecified;
        
        private decimal стПродВсП1Р9_18Field;
        
        private bool стПродВсП1Р9_18FieldSpecified;
        
        private decimal стПродВсП1Р9_10Field;
        
        private bool стПродВсП1Р9_10FieldSpecified;
        
        private decimal стПродВсП1Р9_0Field;
        
        private bool стПродВсП1Р9_0FieldSpecified;
        
        private decimal сумНДСВсП1Р9_20Field;
        
        private bool сумНДСВсП1Р9_20FieldSpecified;
        
        private decimal сумНДСВсП1Р9_18Field;
        
        private bool сумНДСВсП1Р9_18FieldSpecified;
        
        private decimal сумНДСВсП1Р9_10Field;
        
        private bool сумНДСВсП1Р9_10FieldSpecified;
        
        private decimal стПродОсвП1Р9ВсField;
        
        private bool стПродОсвП1Р9ВсFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КнПродДЛСтр")]
        public ФайлДокументКнигаПродДЛКнПродДЛСтр[] КнПродДЛСтр {
            get {
                return this.кнПродДЛСтрField;
            }
            set {
                this.кнПродДЛСтрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ИтСтПродКПр20 {
            get {
                return this.итСтПродКПр20Field;
            }
            set {
                this.итСтПродКПр20Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтСтПродКПр20Specified {
            get {
                return this.итСтПродКПр20FieldSpecified;
            }
            set {
                this.итСтПродКПр20FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ИтСтПродКПр18 {
            get {
                return this.итСтПродКПр18Field;
            }
            set {
                this.итСтПродКПр18Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтСтПродКПр18Specified {
            get {
                return this.итСтПродКПр18FieldSpecified;
            }
            set {
                this.итСтПродКПр18FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ИтСтПродКПр10 {
            get {
                return this.итСтПродКПр10Field;
            }
            set {
                this.итСтПродКПр10Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтСтПродКПр10Specified {
            get {
                return this.итСтПродКПр10FieldSpecified;
            }
            set {
                this.итСтПродКПр10FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ИтСтПродКПр0 {
            get {
                return this.итСтПродКПр0Field;
            }
            set {
                this.итСтПродКПр0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтСтПродКПр0Specified {
            get {
                return this.итСтПродКПр0FieldSpecified;
            }
            set {
                this.итСтПродКПр0FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСИтКПр20 {
            get {
                return this.сумНДСИтКПр20Field;
            }
            set {
                this.сумНДСИтКПр20Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумНДСИтКПр20Specified {
            get {
                return this.сумНДСИтКПр20FieldSpecified;
            }
            set {
                this.сумНДСИтКПр20FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСИтКПр18 {
            get {
                return this.сумНДСИтКПр18Field;
            }
            set {
                this.сумНДСИтКПр18Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумНДСИтКПр18Specified {
            get {
                return this.сумНДСИтКПр18FieldSpecified;
            }
            set {
                this.сумНДСИтКПр18FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСИтКПр10 {
            get {
                return this.сумНДСИтКПр10Field;
            }
            set {
                this.сумНДСИтКПр10Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумНДСИтКПр10Specified {
            get {
                return this.сумНДСИтКПр10FieldSpecified;
            }
            set {
                this.сумНДСИтКПр10FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ИтСтПродОсвКПр {
            get {
                return this.итСтПродОсвКПрField;
            }
            set {
                this.итСтПродОсвКПрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтСтПродОсвКПрSpecified {
            get {
                return this.итСтПродОсвКПрFieldSpecified;
            }
            set {
                this.итСтПродОсвКПрFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродВсП1Р9_20 {
            get {
                return this.стПродВсП1Р9_20Field;
            }
            set {
                this.стПродВсП1Р9_20Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтПродВсП1Р9_20Specified {
            get {
                return this.стПродВсП1Р9_20FieldSpecified;
            }
            set {
                this.стПродВсП1Р9_20FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродВсП1Р9_18 {
            get {
                return this.стПродВсП1Р9_18Field;
            }
            set {
                this.стПродВсП1Р9_18Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтПродВсП1Р9_18Specified {
            get {
                return this.стПродВсП1Р9_18FieldSpecified;
            }
            set {
                this.стПродВсП1Р9_18FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродВсП1Р9_10 {
            get {
                return this.стПродВсП1Р9_10Field;
            }
            set {
                this.стПродВсП1Р9_10Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтПродВсП1Р9_10Specified {
            get {
                return this.стПродВсП1Р9_10FieldSpecified;
            }
            set {
                this.стПродВсП1Р9_10FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродВсП1Р9_0 {
            get {
                return this.стПродВсП1Р9_0Field;
            }
            set {
                this.стПродВсП1Р9_0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтПродВсП1Р9_0Specified {
            get {
                return this.стПродВсП1Р9_0FieldSpecified;
            }
            set {
                this.стПродВсП1Р9_0FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСВсП1Р9_20 {
            get {
                return this.сумНДСВсП1Р9_20Field;
            }
            set {
                this.сумНДСВсП1Р9_20Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумНДСВсП1Р9_20Specified {
            get {
                return this.сумНДСВсП1Р9_20FieldSpecified;
            }
            set {
                this.сумНДСВсП1Р9_20FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСВсП1Р9_18 {
            get {
                return this.сумНДСВсП1Р9_18Field;
            }
            set {
                this.сумНДСВсП1Р9_18Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумНДСВсП1Р9_18Specified {
            get {
                return this.сумНДСВсП1Р9_18FieldSpecified;
            }
            set {
                this.сумНДСВсП1Р9_18FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСВсП1Р9_10 {
            get {
                return this.сумНДСВсП1Р9_10Field;
            }
            set {
                this.сумНДСВсП1Р9_10Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумНДСВсП1Р9_10Specified {
            get {
                return this.сумНДСВсП1Р9_10FieldSpecified;
            }
            set {
                this.сумНДСВсП1Р9_10FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродОсвП1Р9Вс {
            get {
                return this.стПродОсвП1Р9ВсField;
            }
            set {
                this.стПродОсвП1Р9ВсField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтПродОсвП1Р9ВсSpecified {
            get {
                return this.стПродОсвП1Р9ВсFieldSpecified;
            }
            set {
                this.стПродОсвП1Р9ВсFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументКнигаПродДЛКнПродДЛСтр {
        
        private ФайлДокументКнигаПродДЛКнПродДЛСтрКодВидОпер[] кодВидОперField;
        
        private ФайлДокументКнигаПродДЛКнПродДЛСтрСвРегНом[] свРегНомField;
        
        private string[] кодВидТоварField;
        
        private ФайлДокументКнигаПродДЛКнПродДЛСтрДокПдтвОпл[] докПдтвОплField;
        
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
        
        private decimal стоимПродСФField;
        
        private bool стоимПродСФFieldSpecified;
        
        private decimal стоимПродСФ20Field;
        
        private bool стоимПродСФ20FieldSpecified;
        
        private decimal стоимПродСФ18Field;
        
        private bool стоимПродСФ18FieldSpecified;
        
        private decimal стоимПродСФ10Field;
        
        private bool стоимПродСФ10FieldSpecified;
        
        private decimal стоимПродСФ0Field;
        
        private bool стоимПродСФ0FieldSpecified;
        
        private decimal сумНДССФ20Field;
        
        private bool сумНДССФ20FieldSpecified;
        
        private decimal сумНДССФ18Field;
        
        private bool сумНДССФ18FieldSpecified;
        
        private decimal сумНДССФ10Field;
        
        private bool сумНДССФ10FieldSpecified;
        
        private decimal стоимПродОсвField;
        
        private bool стоимПродОсвFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КодВидОпер")]
        public ФайлДокументКнигаПродДЛКнПродДЛСтрКодВидОпер[] КодВидОпер {
            get {
                return this.кодВидОперField;
            }
            set {
                this.кодВидОперField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СвРегНом")]
        public ФайлДокументКнигаПродДЛКнПродДЛСтрСвРегНом[] СвРегНом {
            get {
                return this.свРегНомField;
            }
            set {
                this.свРегНомField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КодВидТовар")]
        public string[] КодВидТовар {
            get {
                return this.кодВидТоварField;
            }
            set {
                this.кодВидТоварField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ДокПдтвОпл")]
        public ФайлДокументКнигаПродДЛКнПродДЛСтрДокПдтвОпл[] ДокПдтвОпл {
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
        public decimal СтоимПродСФ {
            get {
                return this.стоимПродСФField;
            }
            set {
                this.стоимПродСФField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродСФSpecified {
            get {
                return this.стоимПродСФFieldSpecified;
            }
            set {
                this.стоимПродСФFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФ20 {
            get {
                return this.стоимПродСФ20Field;
            }
            set {
                this.стоимПродСФ20Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродСФ20Specified {
            get {
                return this.стоимПродСФ20FieldSpecified;
            }
            set {
                this.стоимПродСФ20FieldSpecified = value;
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
        public decimal СумНДССФ20 {
            get {
                return this.сумНДССФ20Field;
            }
            set {
                this.сумНДССФ20Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумНДССФ20Specified {
            get {
                return this.сумНДССФ20FieldSpecified;
            }
            set {
                this.сумНДССФ20FieldSpecified = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументКнигаПродДЛКнПродДЛСтрСвРегНом {
        
        private string регНомПрослField;
        
        private string оКЕИField;
        
        private string колТовПрослField;
        
        private string стоимТовПрослField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РегНомПросл {
            get {
                return this.регНомПрослField;
            }
            set {
                this.регНомПрослField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКЕИ {
            get {
                return this.оКЕИField;
            }
            set {
                this.оКЕИField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string КолТовПросл {
            get {
                return this.колТовПрослField;
            }
            set {
                this.колТовПрослField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СтоимТовПросл {
            get {
                return this.стоимТовПрослField;
            }
            set {
                this.стоимТовПрослField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class СвУчСдТип {
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведИП", typeof(СвУчСдТипСведИП))]
        [System.Xml.Serialization.XmlElementAttribute("СведЮЛ", typeof(СвУчСдТипСведЮЛ))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class СвУчСдТипСведИП {
        
        private string иННФЛField;
        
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class СвУчСдТипСведЮЛ {
        
        private string иННЮЛField;
        
        private string кППField;
        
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
        public string КПП {
            get {
                return this.кППField;
            }
            set {
                this.кППField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументКнигаПродДЛКнПродДЛСтрДокПдтвОпл {
        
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

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_8_1_003_01_05_09_01 {
    using System.Xml.Serialization;
        
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Файл : AbstractDeclarationProxy<Файл>
    {
        
        private ФайлДокумент документField;
        
        private string идФайлField;
        
        private string версПрогField;
        
        private ФайлВерсФорм версФормField;
        
        /// <remarks/>
        public ФайлДокумент Документ {
            get {
                return this.документField;
            }
            set {
                this.документField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИдФайл {
            get {
                return this.идФайлField;
            }
            set {
                this.идФайлField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВерсПрог {
            get {
                return this.версПрогField;
            }
            set {
                this.версПрогField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлВерсФорм ВерсФорм {
            get {
                return this.версФормField;
            }
            set {
                this.версФормField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокумент {
        
        private ФайлДокументКнигаПокуп книгаПокупField;
        
        private ФайлДокументИндекс индексField;
        
        private string номКоррField;
        
        private ФайлДокументПризнСвед8 признСвед8Field;
        
        private bool признСвед8FieldSpecified;
        
        /// <remarks/>
        public ФайлДокументКнигаПокуп КнигаПокуп {
            get {
                return this.книгаПокупField;
            }
            set {
                this.книгаПокупField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументИндекс Индекс {
            get {
                return this.индексField;
            }
            set {
                this.индексField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомКорр {
            get {
                return this.номКоррField;
            }
            set {
                this.номКоррField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументПризнСвед8 ПризнСвед8 {
            get {
                return this.признСвед8Field;
            }
            set {
                this.признСвед8Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПризнСвед8Specified {
            get {
                return this.признСвед8FieldSpecified;
            }
            set {
                this.признСвед8FieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументКнигаПокуп {
        
        private ФайлДокументКнигаПокупКнПокСтр[] кнПокСтрField;
        
        private decimal сумНДСВсКПкField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КнПокСтр")]
        public ФайлДокументКнигаПокупКнПокСтр[] КнПокСтр {
            get {
                return this.кнПокСтрField;
            }
            set {
                this.кнПокСтрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСВсКПк {
            get {
                return this.сумНДСВсКПкField;
            }
            set {
                this.сумНДСВсКПкField = value;
            }
        }
    }
}
