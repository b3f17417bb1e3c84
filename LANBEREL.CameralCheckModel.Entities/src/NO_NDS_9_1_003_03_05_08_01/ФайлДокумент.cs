namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_08_01 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокумент {
        
        private ФайлДокументКнигаПрод книгаПродField;
        
        private ФайлДокументИндекс индексField;
        
        private string номКоррField;
        
        private ФайлДокументПризнСвед9 признСвед9Field;
        
        private bool признСвед9FieldSpecified;
        
        public ФайлДокументКнигаПрод КнигаПрод {
            get {
                return this.книгаПродField;
            }
            set {
                this.книгаПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументИндекс Индекс {
            get {
                return this.индексField;
            }
            set {
                this.индексField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомКорр {
            get {
                return this.номКоррField;
            }
            set {
                this.номКоррField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументПризнСвед9 ПризнСвед9 {
            get {
                return this.признСвед9Field;
            }
            set {
                this.признСвед9Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПризнСвед9Specified {
            get {
                return this.признСвед9FieldSpecified;
            }
            set {
                this.признСвед9FieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументКнигаПрод {
        
        private ФайлДокументКнигаПродКнПродСтр[] кнПродСтрField;
        
        private decimal стПродБезНДС20Field;
        
        private bool стПродБезНДС20FieldSpecified;
        
        private decimal стПродБезНДС18Field;
        
        private bool стПродБезНДС18FieldSpecified;
        
        private decimal стПродБезНДС10Field;
        
        private bool стПродБезНДС10FieldSpecified;
        
        private decimal стПродБезНДС0Field;
        
        private bool стПродБезНДС0FieldSpecified;
        
        private decimal сумНДСВсКПр20Field;
        
        private bool сумНДСВсКПр20FieldSpecified;
        
        private decimal сумНДСВсКПр18Field;
        
        private bool сумНДСВсКПр18FieldSpecified;
        
        private decimal сумНДСВсКПр10Field;
        
        private bool сумНДСВсКПр10FieldSpecified;
        
        private decimal стПродОсвВсКПрField;
        
        private bool стПродОсвВсКПрFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("КнПродСтр")]
        public ФайлДокументКнигаПродКнПродСтр[] КнПродСтр {
            get {
                return this.кнПродСтрField;
            }
            set {
                this.кнПродСтрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродБезНДС20 {
            get {
                return this.стПродБезНДС20Field;
            }
            set {
                this.стПродБезНДС20Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтПродБезНДС20Specified {
            get {
                return this.стПродБезНДС20FieldSpecified;
            }
            set {
                this.стПродБезНДС20FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродБезНДС18 {
            get {
                return this.стПродБезНДС18Field;
            }
            set {
                this.стПродБезНДС18Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтПродБезНДС18Specified {
            get {
                return this.стПродБезНДС18FieldSpecified;
            }
            set {
                this.стПродБезНДС18FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродБезНДС10 {
            get {
                return this.стПродБезНДС10Field;
            }
            set {
                this.стПродБезНДС10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтПродБезНДС10Specified {
            get {
                return this.стПродБезНДС10FieldSpecified;
            }
            set {
                this.стПродБезНДС10FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродБезНДС0 {
            get {
                return this.стПродБезНДС0Field;
            }
            set {
                this.стПродБезНДС0Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтПродБезНДС0Specified {
            get {
                return this.стПродБезНДС0FieldSpecified;
            }
            set {
                this.стПродБезНДС0FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСВсКПр20 {
            get {
                return this.сумНДСВсКПр20Field;
            }
            set {
                this.сумНДСВсКПр20Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумНДСВсКПр20Specified {
            get {
                return this.сумНДСВсКПр20FieldSpecified;
            }
            set {
                this.сумНДСВсКПр20FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСВсКПр18 {
            get {
                return this.сумНДСВсКПр18Field;
            }
            set {
                this.сумНДСВсКПр18Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумНДСВсКПр18Specified {
            get {
                return this.сумНДСВсКПр18FieldSpecified;
            }
            set {
                this.сумНДСВсКПр18FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСВсКПр10 {
            get {
                return this.сумНДСВсКПр10Field;
            }
            set {
                this.сумНДСВсКПр10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумНДСВсКПр10Specified {
            get {
                return this.сумНДСВсКПр10FieldSpecified;
            }
            set {
                this.сумНДСВсКПр10FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтПродОсвВсКПр {
            get {
                return this.стПродОсвВсКПрField;
            }
            set {
                this.стПродОсвВсКПрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтПродОсвВсКПрSpecified {
            get {
                return this.стПродОсвВсКПрFieldSpecified;
            }
            set {
                this.стПродОсвВсКПрFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументКнигаПродКнПродСтр {
        
        private ФайлДокументКнигаПродКнПродСтрКодВидОпер[] кодВидОперField;
        
        private ФайлДокументКнигаПродКнПродСтрСвРегНом[] свРегНомField;
        
        private string[] кодВидТоварField;
        
        private ФайлДокументКнигаПродКнПродСтрДокПдтвОпл[] докПдтвОплField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("КодВидОпер")]
        public ФайлДокументКнигаПродКнПродСтрКодВидОпер[] КодВидОпер {
            get {
                return this.кодВидОперField;
            }
            set {
                this.кодВидОперField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СвРегНом")]
        public ФайлДокументКнигаПродКнПродСтрСвРегНом[] СвРегНом {
            get {
                return this.свРегНомField;
            }
            set {
                this.свРегНомField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("КодВидТовар")]
        public string[] КодВидТовар {
            get {
                return this.кодВидТоварField;
            }
            set {
                this.кодВидТоварField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ДокПдтвОпл")]
        public ФайлДокументКнигаПродКнПродСтрДокПдтвОпл[] ДокПдтвОпл {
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
        public decimal СтоимПродСФ {
            get {
                return this.стоимПродСФField;
            }
            set {
                this.стоимПродСФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродСФSpecified {
            get {
                return this.стоимПродСФFieldSpecified;
            }
            set {
                this.стоимПродСФFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФ20 {
            get {
                return this.стоимПродСФ20Field;
            }
            set {
                this.стоимПродСФ20Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродСФ20Specified {
            get {
                return this.стоимПродСФ20FieldSpecified;
            }
            set {
                this.стоимПродСФ20FieldSpecified = value;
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
        public decimal СумНДССФ20 {
            get {
                return this.сумНДССФ20Field;
            }
            set {
                this.сумНДССФ20Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумНДССФ20Specified {
            get {
                return this.сумНДССФ20FieldSpecified;
            }
            set {
                this.сумНДССФ20FieldSpecified = value;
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументКнигаПродКнПродСтрСвРегНом {
        
        private string регНомПрослField;
        
        private string оКЕИField;
        
        private string колТовПрослField;
        
        private string стоимТовПрослField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РегНомПросл {
            get {
                return this.регНомПрослField;
            }
            set {
                this.регНомПрослField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКЕИ {
            get {
                return this.оКЕИField;
            }
            set {
                this.оКЕИField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string КолТовПросл {
            get {
                return this.колТовПрослField;
            }
            set {
                this.колТовПрослField = value;
            }
        }
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class СвУчСдТип {
        
        private object itemField;
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class СвУчСдТипСведИП {
        
        private string иННФЛField;
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class СвУчСдТипСведЮЛ {
        
        private string иННЮЛField;
        
        private string кППField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННЮЛ {
            get {
                return this.иННЮЛField;
            }
            set {
                this.иННЮЛField = value;
            }
        }
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументКнигаПродКнПродСтрДокПдтвОпл {
        
        private string номДокПдтвОплField;
        
        private string датаДокПдтвОплField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомДокПдтвОпл {
            get {
                return this.номДокПдтвОплField;
            }
            set {
                this.номДокПдтвОплField = value;
            }
        }
        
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
