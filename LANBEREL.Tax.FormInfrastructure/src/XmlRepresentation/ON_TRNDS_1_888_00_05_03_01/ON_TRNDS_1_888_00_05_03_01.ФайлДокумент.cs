namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_03_01
{
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокумент {
        
        private ФайлДокументПрилТребНДС прилТребНДСField;
        
        private ФайлДокументКНД кНДField;
        
        private string датаДокField;
        
        private string номТребField;
        
        private ФайлДокументПериод периодField;
        
        private string отчетГодField;
        
        private string номКоррField;
        
        private string колПрилField;
        
        /// <remarks/>
        public ФайлДокументПрилТребНДС ПрилТребНДС {
            get {
                return this.прилТребНДСField;
            }
            set {
                this.прилТребНДСField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументКНД КНД {
            get {
                return this.кНДField;
            }
            set {
                this.кНДField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДок {
            get {
                return this.датаДокField;
            }
            set {
                this.датаДокField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомТреб {
            get {
                return this.номТребField;
            }
            set {
                this.номТребField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументПериод Период {
            get {
                return this.периодField;
            }
            set {
                this.периодField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="gYear")]
        public string ОтчетГод {
            get {
                return this.отчетГодField;
            }
            set {
                this.отчетГодField = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДС {
        
        private ФайлДокументПрилТребНДССведРазд8 сведРазд8Field;
        
        private ФайлДокументПрилТребНДССведРазд81 сведРазд81Field;
        
        private ФайлДокументПрилТребНДССведРазд9 сведРазд9Field;
        
        private ФайлДокументПрилТребНДССведРазд91 сведРазд91Field;
        
        private ФайлДокументПрилТребНДССведРазд10 сведРазд10Field;
        
        private ФайлДокументПрилТребНДССведРазд11 сведРазд11Field;
        
        private ФайлДокументПрилТребНДССведРазд12 сведРазд12Field;
        
        private ФайлДокументПрилТребНДСНетКнигаПрод нетКнигаПродField;
        
        private ФайлДокументПрилТребНДССведКС сведКСField;
        
        /// <remarks/>
        public ФайлДокументПрилТребНДССведРазд8 СведРазд8 {
            get {
                return this.сведРазд8Field;
            }
            set {
                this.сведРазд8Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведРазд8.1")]
        public ФайлДокументПрилТребНДССведРазд81 СведРазд81 {
            get {
                return this.сведРазд81Field;
            }
            set {
                this.сведРазд81Field = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрилТребНДССведРазд9 СведРазд9 {
            get {
                return this.сведРазд9Field;
            }
            set {
                this.сведРазд9Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведРазд9.1")]
        public ФайлДокументПрилТребНДССведРазд91 СведРазд91 {
            get {
                return this.сведРазд91Field;
            }
            set {
                this.сведРазд91Field = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрилТребНДССведРазд10 СведРазд10 {
            get {
                return this.сведРазд10Field;
            }
            set {
                this.сведРазд10Field = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрилТребНДССведРазд11 СведРазд11 {
            get {
                return this.сведРазд11Field;
            }
            set {
                this.сведРазд11Field = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрилТребНДССведРазд12 СведРазд12 {
            get {
                return this.сведРазд12Field;
            }
            set {
                this.сведРазд12Field = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрилТребНДСНетКнигаПрод НетКнигаПрод {
            get {
                return this.нетКнигаПродField;
            }
            set {
                this.нетКнигаПродField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрилТребНДССведКС СведКС {
            get {
                return this.сведКСField;
            }
            set {
                this.сведКСField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДССведРазд8КнПокСтр {
        
        private СпрКодОшТип спрКодОшField;
        
        private string[] кодВидОперField;
        
        private ФайлДокументПрилТребНДССведРазд8КнПокСтрДокПдтвУпл[] докПдтвУплField;
        
        private string[] датаУчТовField;
        
        private СвУчСдТип[] свПродField;
        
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
        
        private string номТДField;
        
        private string оКВField;
        
        private decimal стоимПокупВField;
        
        private decimal сумНДСВычField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("ДокПдтвУпл")]
        public ФайлДокументПрилТребНДССведРазд8КнПокСтрДокПдтвУпл[] ДокПдтвУпл {
            get {
                return this.докПдтвУплField;
            }
            set {
                this.докПдтвУплField = value;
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
        public ПериодЗапТип ПериодЗап {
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class СпрКодОшТип {
        
        private string[] графОшField;
        
        private СпрКодОшТипКодОш кодОшField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ГрафОш")]
        public string[] ГрафОш {
            get {
                return this.графОшField;
            }
            set {
                this.графОшField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ФИОТип {
        
        private string фамилияField;
        
        private string имяField;
        
        private string отчествоField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Фамилия {
            get {
                return this.фамилияField;
            }
            set {
                this.фамилияField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Имя {
            get {
                return this.имяField;
            }
            set {
                this.имяField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Отчество {
            get {
                return this.отчествоField;
            }
            set {
                this.отчествоField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ПериодЗапТип {
        
        private ПериодЗапТипПериодСв периодСвField;
        
        private string годСвField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ПериодЗапТипПериодСв ПериодСв {
            get {
                return this.периодСвField;
            }
            set {
                this.периодСвField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="gYear")]
        public string ГодСв {
            get {
                return this.годСвField;
            }
            set {
                this.годСвField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДССведРазд81КнПокДЛСтр {
        
        private СпрКодОшТип спрКодОшField;
        
        private string[] кодВидОперField;
        
        private ФайлДокументПрилТребНДССведРазд81КнПокДЛСтрДокПдтвУпл[] докПдтвУплField;
        
        private string[] датаУчТовField;
        
        private СвУчСдТип[] свПродField;
        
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
        
        private string номТДField;
        
        private string оКВField;
        
        private decimal стоимПокупВField;
        
        private decimal сумНДСВычField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("ДокПдтвУпл")]
        public ФайлДокументПрилТребНДССведРазд81КнПокДЛСтрДокПдтвУпл[] ДокПдтвУпл {
            get {
                return this.докПдтвУплField;
            }
            set {
                this.докПдтвУплField = value;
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
        public ПериодЗапТип ПериодЗап {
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
}
