namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_13_01 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3 {
        
        private ФайлДокументНДФЛ3СумНалПу[] сумНалПуField;
        
        private ФайлДокументНДФЛ3НалБаза[] налБазаField;
        
        private ФайлДокументНДФЛ3ДоходИстРФ[] доходИстРФField;
        
        private ФайлДокументНДФЛ3ДоходИстИно[] доходИстИноField;
        
        private ФайлДокументНДФЛ3ДоходПредпр доходПредпрField;
        
        private ФайлДокументНДФЛ3ДоходОсвПрев доходОсвПревField;
        
        private ФайлДокументНДФЛ3ВычСтандСоц вычСтандСоцField;
        
        private ФайлДокументНДФЛ3ИмущНалВычПр имущНалВычПрField;
        
        private ФайлДокументНДФЛ3ИмущНалВычНов имущНалВычНовField;
        
        private ФайлДокументНДФЛ3ДохОперЦБ[] дохОперЦБField;
        
        private ФайлДокументНДФЛ3ДохПродОНИ[] дохПродОНИField;
        
        private ФайлДокументНДФЛ3ВычСоцИнв219 вычСоцИнв219Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СумНалПу")]
        public ФайлДокументНДФЛ3СумНалПу[] СумНалПу {
            get {
                return this.сумНалПуField;
            }
            set {
                this.сумНалПуField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("НалБаза")]
        public ФайлДокументНДФЛ3НалБаза[] НалБаза {
            get {
                return this.налБазаField;
            }
            set {
                this.налБазаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ДоходИстРФ")]
        public ФайлДокументНДФЛ3ДоходИстРФ[] ДоходИстРФ {
            get {
                return this.доходИстРФField;
            }
            set {
                this.доходИстРФField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ДоходИстИно")]
        public ФайлДокументНДФЛ3ДоходИстИно[] ДоходИстИно {
            get {
                return this.доходИстИноField;
            }
            set {
                this.доходИстИноField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументНДФЛ3ДоходПредпр ДоходПредпр {
            get {
                return this.доходПредпрField;
            }
            set {
                this.доходПредпрField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументНДФЛ3ДоходОсвПрев ДоходОсвПрев {
            get {
                return this.доходОсвПревField;
            }
            set {
                this.доходОсвПревField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументНДФЛ3ВычСтандСоц ВычСтандСоц {
            get {
                return this.вычСтандСоцField;
            }
            set {
                this.вычСтандСоцField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументНДФЛ3ИмущНалВычПр ИмущНалВычПр {
            get {
                return this.имущНалВычПрField;
            }
            set {
                this.имущНалВычПрField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументНДФЛ3ИмущНалВычНов ИмущНалВычНов {
            get {
                return this.имущНалВычНовField;
            }
            set {
                this.имущНалВычНовField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ДохОперЦБ")]
        public ФайлДокументНДФЛ3ДохОперЦБ[] ДохОперЦБ {
            get {
                return this.дохОперЦБField;
            }
            set {
                this.дохОперЦБField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ДохПродОНИ")]
        public ФайлДокументНДФЛ3ДохПродОНИ[] ДохПродОНИ {
            get {
                return this.дохПродОНИField;
            }
            set {
                this.дохПродОНИField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументНДФЛ3ВычСоцИнв219 ВычСоцИнв219 {
            get {
                return this.вычСоцИнв219Field;
            }
            set {
                this.вычСоцИнв219Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3СумНалПу {
        
        private ФайлДокументНДФЛ3СумНалПуПрУплВозв прУплВозвField;
        
        private string кБКField;
        
        private string оКТМОField;
        
        private string подлУплField;
        
        private string подлВозвField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДФЛ3СумНалПуПрУплВозв ПрУплВозв {
            get {
                return this.прУплВозвField;
            }
            set {
                this.прУплВозвField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КБК {
            get {
                return this.кБКField;
            }
            set {
                this.кБКField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО {
            get {
                return this.оКТМОField;
            }
            set {
                this.оКТМОField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПодлУпл {
            get {
                return this.подлУплField;
            }
            set {
                this.подлУплField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПодлВозв {
            get {
                return this.подлВозвField;
            }
            set {
                this.подлВозвField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3НалБаза {
        
        private ФайлДокументНДФЛ3НалБазаРасчНалБаза расчНалБазаField;
        
        private ФайлДокументНДФЛ3НалБазаРасчНалПУ расчНалПУField;
        
        private string ставкаField;
        
        private ФайлДокументНДФЛ3НалБазаВидДоход видДоходField;
        
        /// <remarks/>
        public ФайлДокументНДФЛ3НалБазаРасчНалБаза РасчНалБаза {
            get {
                return this.расчНалБазаField;
            }
            set {
                this.расчНалБазаField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументНДФЛ3НалБазаРасчНалПУ РасчНалПУ {
            get {
                return this.расчНалПУField;
            }
            set {
                this.расчНалПУField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Ставка {
            get {
                return this.ставкаField;
            }
            set {
                this.ставкаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДФЛ3НалБазаВидДоход ВидДоход {
            get {
                return this.видДоходField;
            }
            set {
                this.видДоходField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3НалБазаРасчНалБаза {
        
        private decimal доходОбщField;
        
        private decimal доходОбщНеНалField;
        
        private decimal доходОбщНалField;
        
        private decimal сумНалВычField;
        
        private decimal сумРасхУмField;
        
        private decimal сумДохДивКИКField;
        
        private decimal налБазаField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДоходОбщ {
            get {
                return this.доходОбщField;
            }
            set {
                this.доходОбщField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДоходОбщНеНал {
            get {
                return this.доходОбщНеНалField;
            }
            set {
                this.доходОбщНеНалField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДоходОбщНал {
            get {
                return this.доходОбщНалField;
            }
            set {
                this.доходОбщНалField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНалВыч {
            get {
                return this.сумНалВычField;
            }
            set {
                this.сумНалВычField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумРасхУм {
            get {
                return this.сумРасхУмField;
            }
            set {
                this.сумРасхУмField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумДохДивКИК {
            get {
                return this.сумДохДивКИКField;
            }
            set {
                this.сумДохДивКИКField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal НалБаза {
            get {
                return this.налБазаField;
            }
            set {
                this.налБазаField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3НалБазаРасчНалПУ {
        
        private string исчислField;
        
        private string удержОбщField;
        
        private string удержОбщМВField;
        
        private string тСУплПерЗачField;
        
        private string уплАвФактField;
        
        private string общАвУплЗач2271Field;
        
        private string уплИнПодлЗачField;
        
        private string уплПатентЗачField;
        
        private string подлУплField;
        
        private string подлВозвField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Исчисл {
            get {
                return this.исчислField;
            }
            set {
                this.исчислField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string УдержОбщ {
            get {
                return this.удержОбщField;
            }
            set {
                this.удержОбщField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string УдержОбщМВ {
            get {
                return this.удержОбщМВField;
            }
            set {
                this.удержОбщМВField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ТСУплПерЗач {
            get {
                return this.тСУплПерЗачField;
            }
            set {
                this.тСУплПерЗачField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string УплАвФакт {
            get {
                return this.уплАвФактField;
            }
            set {
                this.уплАвФактField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("ОбщАвУплЗач227.1", DataType="integer")]
        public string ОбщАвУплЗач2271 {
            get {
                return this.общАвУплЗач2271Field;
            }
            set {
                this.общАвУплЗач2271Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string УплИнПодлЗач {
            get {
                return this.уплИнПодлЗачField;
            }
            set {
                this.уплИнПодлЗачField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string УплПатентЗач {
            get {
                return this.уплПатентЗачField;
            }
            set {
                this.уплПатентЗачField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПодлУпл {
            get {
                return this.подлУплField;
            }
            set {
                this.подлУплField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПодлВозв {
            get {
                return this.подлВозвField;
            }
            set {
                this.подлВозвField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3ДоходИстРФ {
        
        private object itemField;
        
        private string ставкаField;
        
        private ФайлДокументНДФЛ3ДоходИстРФВидДоход видДоходField;
        
        private string оКТМОField;
        
        private decimal доходField;
        
        private string налУдержField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ИстФЛИн", typeof(ИстФЛИн))]
        [System.Xml.Serialization.XmlElementAttribute("ИстЮЛ", typeof(ИстЮЛ))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Ставка {
            get {
                return this.ставкаField;
            }
            set {
                this.ставкаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДФЛ3ДоходИстРФВидДоход ВидДоход {
            get {
                return this.видДоходField;
            }
            set {
                this.видДоходField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО {
            get {
                return this.оКТМОField;
            }
            set {
                this.оКТМОField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Доход {
            get {
                return this.доходField;
            }
            set {
                this.доходField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалУдерж {
            get {
                return this.налУдержField;
            }
            set {
                this.налУдержField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3ДоходИстИно {
        
        private ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно[] расчДохНалИноField;
        
        private string ставкаField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РасчДохНалИно")]
        public ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно[] РасчДохНалИно {
            get {
                return this.расчДохНалИноField;
            }
            set {
                this.расчДохНалИноField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Ставка {
            get {
                return this.ставкаField;
            }
            set {
                this.ставкаField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно {
        
        private string оКСМField;
        
        private string наимИстДохField;
        
        private string кодВалютField;
        
        private ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИноКодВидДох кодВидДохField;
        
        private string номерКИКField;
        
        private string датаДохField;
        
        private decimal курсВалютДохField;
        
        private decimal доходИноВалField;
        
        private decimal доходИноРубField;
        
        private decimal дохЛиквИОField;
        
        private bool дохЛиквИОFieldSpecified;
        
        private decimal дохКИКОсвField;
        
        private bool дохКИКОсвFieldSpecified;
        
        private ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИноПорядПрибКИК порядПрибКИКField;
        
        private bool порядПрибКИКFieldSpecified;
        
        private string датаУплНалField;
        
        private decimal курсВалютНалField;
        
        private bool курсВалютНалFieldSpecified;
        
        private decimal налУплИноВалField;
        
        private bool налУплИноВалFieldSpecified;
        
        private decimal налУплИноРубField;
        
        private bool налУплИноРубFieldSpecified;
        
        private string налИсчКИКField;
        
        private string налЗачРФОбщField;
        
        private string налогЗачРФОбщField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКСМ {
            get {
                return this.оКСМField;
            }
            set {
                this.оКСМField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимИстДох {
            get {
                return this.наимИстДохField;
            }
            set {
                this.наимИстДохField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодВалют {
            get {
                return this.кодВалютField;
            }
            set {
                this.кодВалютField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИноКодВидДох КодВидДох {
            get {
                return this.кодВидДохField;
            }
            set {
                this.кодВидДохField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерКИК {
            get {
                return this.номерКИКField;
            }
            set {
                this.номерКИКField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДох {
            get {
                return this.датаДохField;
            }
            set {
                this.датаДохField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal КурсВалютДох {
            get {
                return this.курсВалютДохField;
            }
            set {
                this.курсВалютДохField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДоходИноВал {
            get {
                return this.доходИноВалField;
            }
            set {
                this.доходИноВалField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДоходИноРуб {
            get {
                return this.доходИноРубField;
            }
            set {
                this.доходИноРубField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДохЛиквИО {
            get {
                return this.дохЛиквИОField;
            }
            set {
                this.дохЛиквИОField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДохЛиквИОSpecified {
            get {
                return this.дохЛиквИОFieldSpecified;
            }
            set {
                this.дохЛиквИОFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДохКИКОсв {
            get {
                return this.дохКИКОсвField;
            }
            set {
                this.дохКИКОсвField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДохКИКОсвSpecified {
            get {
                return this.дохКИКОсвFieldSpecified;
            }
            set {
                this.дохКИКОсвFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИноПорядПрибКИК ПорядПрибКИК {
            get {
                return this.порядПрибКИКField;
            }
            set {
                this.порядПрибКИКField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПорядПрибКИКSpecified {
            get {
                return this.порядПрибКИКFieldSpecified;
            }
            set {
                this.порядПрибКИКFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаУплНал {
            get {
                return this.датаУплНалField;
            }
            set {
                this.датаУплНалField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal КурсВалютНал {
            get {
                return this.курсВалютНалField;
            }
            set {
                this.курсВалютНалField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КурсВалютНалSpecified {
            get {
                return this.курсВалютНалFieldSpecified;
            }
            set {
                this.курсВалютНалFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal НалУплИноВал {
            get {
                return this.налУплИноВалField;
            }
            set {
                this.налУплИноВалField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НалУплИноВалSpecified {
            get {
                return this.налУплИноВалFieldSpecified;
            }
            set {
                this.налУплИноВалFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal НалУплИноРуб {
            get {
                return this.налУплИноРубField;
            }
            set {
                this.налУплИноРубField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НалУплИноРубSpecified {
            get {
                return this.налУплИноРубFieldSpecified;
            }
            set {
                this.налУплИноРубFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалИсчКИК {
            get {
                return this.налИсчКИКField;
            }
            set {
                this.налИсчКИКField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалЗачРФОбщ {
            get {
                return this.налЗачРФОбщField;
            }
            set {
                this.налЗачРФОбщField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалогЗачРФОбщ {
            get {
                return this.налогЗачРФОбщField;
            }
            set {
                this.налогЗачРФОбщField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3ДоходПредпр {
        
        private ФайлДокументНДФЛ3ДоходПредпрРасчВидДеят[] расчВидДеятField;
        
        private ФайлДокументНДФЛ3ДоходПредпрСведКФХ сведКФХField;
        
        private ФайлДокументНДФЛ3ДоходПредпрНБКор1053 нБКор1053Field;
        
        private ФайлДокументНДФЛ3ДоходПредпрПрофНалВыч[] профНалВычField;
        
        private decimal доходИтField;
        
        private decimal вычПрофИтField;
        
        private string уплФактАвИтField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РасчВидДеят")]
        public ФайлДокументНДФЛ3ДоходПредпрРасчВидДеят[] РасчВидДеят {
            get {
                return this.расчВидДеятField;
            }
            set {
                this.расчВидДеятField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументНДФЛ3ДоходПредпрСведКФХ СведКФХ {
            get {
                return this.сведКФХField;
            }
            set {
                this.сведКФХField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("НБКор105.3")]
        public ФайлДокументНДФЛ3ДоходПредпрНБКор1053 НБКор1053 {
            get {
                return this.нБКор1053Field;
            }
            set {
                this.нБКор1053Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ПрофНалВыч")]
        public ФайлДокументНДФЛ3ДоходПредпрПрофНалВыч[] ПрофНалВыч {
            get {
                return this.профНалВычField;
            }
            set {
                this.профНалВычField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДоходИт {
            get {
                return this.доходИтField;
            }
            set {
                this.доходИтField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычПрофИт {
            get {
                return this.вычПрофИтField;
            }
            set {
                this.вычПрофИтField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string УплФактАвИт {
            get {
                return this.уплФактАвИтField;
            }
            set {
                this.уплФактАвИтField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3ДоходПредпрРасчВидДеят {
        
        private ФайлДокументНДФЛ3ДоходПредпрРасчВидДеятВидДеят видДеятField;
        
        private string оКВЭДField;
        
        private decimal доходField;
        
        private decimal расхФактField;
        
        private bool расхФактFieldSpecified;
        
        private decimal расхФМатField;
        
        private bool расхФМатFieldSpecified;
        
        private decimal расхФАмНачField;
        
        private bool расхФАмНачFieldSpecified;
        
        private decimal расхФОплТрудField;
        
        private bool расхФОплТрудFieldSpecified;
        
        private decimal расхФПрочField;
        
        private bool расхФПрочFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДФЛ3ДоходПредпрРасчВидДеятВидДеят ВидДеят {
            get {
                return this.видДеятField;
            }
            set {
                this.видДеятField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКВЭД {
            get {
                return this.оКВЭДField;
            }
            set {
                this.оКВЭДField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Доход {
            get {
                return this.доходField;
            }
            set {
                this.доходField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхФакт {
            get {
                return this.расхФактField;
            }
            set {
                this.расхФактField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхФактSpecified {
            get {
                return this.расхФактFieldSpecified;
            }
            set {
                this.расхФактFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхФМат {
            get {
                return this.расхФМатField;
            }
            set {
                this.расхФМатField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхФМатSpecified {
            get {
                return this.расхФМатFieldSpecified;
            }
            set {
                this.расхФМатFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхФАмНач {
            get {
                return this.расхФАмНачField;
            }
            set {
                this.расхФАмНачField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхФАмНачSpecified {
            get {
                return this.расхФАмНачFieldSpecified;
            }
            set {
                this.расхФАмНачFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхФОплТруд {
            get {
                return this.расхФОплТрудField;
            }
            set {
                this.расхФОплТрудField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхФОплТрудSpecified {
            get {
                return this.расхФОплТрудFieldSpecified;
            }
            set {
                this.расхФОплТрудFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхФПроч {
            get {
                return this.расхФПрочField;
            }
            set {
                this.расхФПрочField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхФПрочSpecified {
            get {
                return this.расхФПрочFieldSpecified;
            }
            set {
                this.расхФПрочFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3ДоходПредпрСведКФХ {
        
        private string годРегКФХField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="gYear")]
        public string ГодРегКФХ {
            get {
                return this.годРегКФХField;
            }
            set {
                this.годРегКФХField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3ДоходПредпрНБКор1053 {
        
        private decimal нБКорСамField;
        
        private bool нБКорСамFieldSpecified;
        
        private string налКорСамField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal НБКорСам {
            get {
                return this.нБКорСамField;
            }
            set {
                this.нБКорСамField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НБКорСамSpecified {
            get {
                return this.нБКорСамFieldSpecified;
            }
            set {
                this.нБКорСамFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалКорСам {
            get {
                return this.налКорСамField;
            }
            set {
                this.налКорСамField = value;
            }
        }
    }
}
