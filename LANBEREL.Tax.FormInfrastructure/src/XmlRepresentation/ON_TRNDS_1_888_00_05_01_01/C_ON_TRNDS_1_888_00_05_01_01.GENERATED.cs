namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_01_01 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокумент {
        
        private ФайлДокументПрилТребНДС прилТребНДСField;
        
        private ФайлДокументКНД кНДField;
        
        private string датаДокField;
        
        private string номТребField;
        
        private ФайлДокументПериод периодField;
        
        private string отчетГодField;
        
        private string номКоррField;
        
        private string колПрилField;
        
        public ФайлДокументПрилТребНДС ПрилТребНДС {
            get {
                return this.прилТребНДСField;
            }
            set {
                this.прилТребНДСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументКНД КНД {
            get {
                return this.кНДField;
            }
            set {
                this.кНДField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДок {
            get {
                return this.датаДокField;
            }
            set {
                this.датаДокField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомТреб {
            get {
                return this.номТребField;
            }
            set {
                this.номТребField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументПериод Период {
            get {
                return this.периодField;
            }
            set {
                this.периодField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="gYear")]
        public string ОтчетГод {
            get {
                return this.отчетГодField;
            }
            set {
                this.отчетГодField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string КолПрил {
            get {
                return this.колПрилField;
            }
            set {
                this.колПрилField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументПрилТребНДС {
        
        private ФайлДокументПрилТребНДССведРазд8 сведРазд8Field;
        
        private ФайлДокументПрилТребНДССведРазд81 сведРазд81Field;
        
        private ФайлДокументПрилТребНДССведРазд9 сведРазд9Field;
        
        private ФайлДокументПрилТребНДССведРазд91 сведРазд91Field;
        
        private ФайлДокументПрилТребНДССведРазд10 сведРазд10Field;
        
        private ФайлДокументПрилТребНДССведРазд11 сведРазд11Field;
        
        private ФайлДокументПрилТребНДССведРазд12 сведРазд12Field;
        
        public ФайлДокументПрилТребНДССведРазд8 СведРазд8 {
            get {
                return this.сведРазд8Field;
            }
            set {
                this.сведРазд8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СведРазд8.1")]
        public ФайлДокументПрилТребНДССведРазд81 СведРазд81 {
            get {
                return this.сведРазд81Field;
            }
            set {
                this.сведРазд81Field = value;
            }
        }
        
        public ФайлДокументПрилТребНДССведРазд9 СведРазд9 {
            get {
                return this.сведРазд9Field;
            }
            set {
                this.сведРазд9Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СведРазд9.1")]
        public ФайлДокументПрилТребНДССведРазд91 СведРазд91 {
            get {
                return this.сведРазд91Field;
            }
            set {
                this.сведРазд91Field = value;
            }
        }
        
        public ФайлДокументПрилТребНДССведРазд10 СведРазд10 {
            get {
                return this.сведРазд10Field;
            }
            set {
                this.сведРазд10Field = value;
            }
        }
        
        public ФайлДокументПрилТребНДССведРазд11 СведРазд11 {
            get {
                return this.сведРазд11Field;
            }
            set {
                this.сведРазд11Field = value;
            }
        }
        
        public ФайлДокументПрилТребНДССведРазд12 СведРазд12 {
            get {
                return this.сведРазд12Field;
            }
            set {
                this.сведРазд12Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументПрилТребНДССведРазд8КнПокСтр {
        
        private СпрКодОшТип спрКодОшField;
        
        private string[] кодВидОперField;
        
        private ФайлДокументПрилТребНДССведРазд8КнПокСтрДокПдтвУпл[] докПдтвУплField;
        
        private string[] датаУчТовField;
        
        private СвУчСдТип[] свПродField;
        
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
        
        private string номТДField;
        
        private string оКВField;
        
        private decimal стоимПокупВField;
        
        private decimal сумНДСВычField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("ДокПдтвУпл")]
        public ФайлДокументПрилТребНДССведРазд8КнПокСтрДокПдтвУпл[] ДокПдтвУпл {
            get {
                return this.докПдтвУплField;
            }
            set {
                this.докПдтвУплField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ДатаУчТов")]
        public string[] ДатаУчТов {
            get {
                return this.датаУчТовField;
            }
            set {
                this.датаУчТовField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СвПрод")]
        public СвУчСдТип[] СвПрод {
            get {
                return this.свПродField;
            }
            set {
                this.свПродField = value;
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
        public string НомТД {
            get {
                return this.номТДField;
            }
            set {
                this.номТДField = value;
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
        public decimal СтоимПокупВ {
            get {
                return this.стоимПокупВField;
            }
            set {
                this.стоимПокупВField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСВыч {
            get {
                return this.сумНДСВычField;
            }
            set {
                this.сумНДСВычField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class СпрКодОшТип {
        
        private string[] графОшField;
        
        private СпрКодОшТипКодОш кодОшField;

        [System.Xml.Serialization.XmlElementAttribute("ГрафОш")]
        public string[] ГрафОш {
            get {
                return this.графОшField;
            }
            set {
                this.графОшField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public СпрКодОшТипКодОш КодОш {
            get {
                return this.кодОшField;
            }
            set {
                this.кодОшField = value;
            }
        }
    }
}
