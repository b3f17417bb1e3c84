namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_15_01
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно
    {

        private string оКСМField;

        private string наимИстДохField;

        private string кодВалютField;

        private ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИноКодВидДох кодВидДохField;

        private string номерКИКField;

        private string датаДохField;

        private decimal курсВалютДохField;

        private decimal доходИноВалField;

        private decimal доходИноРубField;

        private decimal доходОсв60217Field;

        private bool доходОсв60217FieldSpecified;

        private decimal доходОсв601217Field;

        private bool доходОсв601217FieldSpecified;

        private decimal доходОсв66217Field;

        private bool доходОсв66217FieldSpecified;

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
        public string ОКСМ
        {
            get
            {
                return this.оКСМField;
            }
            set
            {
                this.оКСМField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимИстДох
        {
            get
            {
                return this.наимИстДохField;
            }
            set
            {
                this.наимИстДохField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодВалют
        {
            get
            {
                return this.кодВалютField;
            }
            set
            {
                this.кодВалютField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИноКодВидДох КодВидДох
        {
            get
            {
                return this.кодВидДохField;
            }
            set
            {
                this.кодВидДохField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерКИК
        {
            get
            {
                return this.номерКИКField;
            }
            set
            {
                this.номерКИКField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДох
        {
            get
            {
                return this.датаДохField;
            }
            set
            {
                this.датаДохField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal КурсВалютДох
        {
            get
            {
                return this.курсВалютДохField;
            }
            set
            {
                this.курсВалютДохField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДоходИноВал
        {
            get
            {
                return this.доходИноВалField;
            }
            set
            {
                this.доходИноВалField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДоходИноРуб
        {
            get
            {
                return this.доходИноРубField;
            }
            set
            {
                this.доходИноРубField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("ДоходОсв60.217")]
        public decimal ДоходОсв60217
        {
            get
            {
                return this.доходОсв60217Field;
            }
            set
            {
                this.доходОсв60217Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоходОсв60217Specified
        {
            get
            {
                return this.доходОсв60217FieldSpecified;
            }
            set
            {
                this.доходОсв60217FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("ДоходОсв60.1.217")]
        public decimal ДоходОсв601217
        {
            get
            {
                return this.доходОсв601217Field;
            }
            set
            {
                this.доходОсв601217Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоходОсв601217Specified
        {
            get
            {
                return this.доходОсв601217FieldSpecified;
            }
            set
            {
                this.доходОсв601217FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("ДоходОсв66.217")]
        public decimal ДоходОсв66217
        {
            get
            {
                return this.доходОсв66217Field;
            }
            set
            {
                this.доходОсв66217Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоходОсв66217Specified
        {
            get
            {
                return this.доходОсв66217FieldSpecified;
            }
            set
            {
                this.доходОсв66217FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИноПорядПрибКИК ПорядПрибКИК
        {
            get
            {
                return this.порядПрибКИКField;
            }
            set
            {
                this.порядПрибКИКField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПорядПрибКИКSpecified
        {
            get
            {
                return this.порядПрибКИКFieldSpecified;
            }
            set
            {
                this.порядПрибКИКFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаУплНал
        {
            get
            {
                return this.датаУплНалField;
            }
            set
            {
                this.датаУплНалField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal КурсВалютНал
        {
            get
            {
                return this.курсВалютНалField;
            }
            set
            {
                this.курсВалютНалField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КурсВалютНалSpecified
        {
            get
            {
                return this.курсВалютНалFieldSpecified;
            }
            set
            {
                this.курсВалютНалFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal НалУплИноВал
        {
            get
            {
                return this.налУплИноВалField;
            }
            set
            {
                this.налУплИноВалField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НалУплИноВалSpecified
        {
            get
            {
                return this.налУплИноВалFieldSpecified;
            }
            set
            {
                this.налУплИноВалFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal НалУплИноРуб
        {
            get
            {
                return this.налУплИноРубField;
            }
            set
            {
                this.налУплИноРубField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НалУплИноРубSpecified
        {
            get
            {
                return this.налУплИноРубFieldSpecified;
            }
            set
            {
                this.налУплИноРубFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string НалИсчКИК
        {
            get
            {
                return this.налИсчКИКField;
            }
            set
            {
                this.налИсчКИКField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string НалЗачРФОбщ
        {
            get
            {
                return this.налЗачРФОбщField;
            }
            set
            {
                this.налЗачРФОбщField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string НалогЗачРФОбщ
        {
            get
            {
                return this.налогЗачРФОбщField;
            }
            set
            {
                this.налогЗачРФОбщField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлДокументНДФЛ3ДоходПредпр
    {

        private ФайлДокументНДФЛ3ДоходПредпрРасчВидДеят[] расчВидДеятField;

        private ФайлДокументНДФЛ3ДоходПредпрСведКФХ сведКФХField;

        private ФайлДокументНДФЛ3ДоходПредпрНБКор1053 нБКор1053Field;

        private ФайлДокументНДФЛ3ДоходПредпрПрофНалВыч[] профНалВычField;

        private decimal доходИтField;

        private decimal вычПрофИтField;

        private string уплФактАвИтField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РасчВидДеят")]
        public ФайлДокументНДФЛ3ДоходПредпрРасчВидДеят[] РасчВидДеят
        {
            get
            {
                return this.расчВидДеятField;
            }
            set
            {
                this.расчВидДеятField = value;
            }
        }

        /// <remarks/>
        public ФайлДокументНДФЛ3ДоходПредпрСведКФХ СведКФХ
        {
            get
            {
                return this.сведКФХField;
            }
            set
            {
                this.сведКФХField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("НБКор105.3")]
        public ФайлДокументНДФЛ3ДоходПредпрНБКор1053 НБКор1053
        {
            get
            {
                return this.нБКор1053Field;
            }
            set
            {
                this.нБКор1053Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ПрофНалВыч")]
        public ФайлДокументНДФЛ3ДоходПредпрПрофНалВыч[] ПрофНалВыч
        {
            get
            {
                return this.профНалВычField;
            }
            set
            {
                this.профНалВычField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДоходИт
        {
            get
            {
                return this.доходИтField;
            }
            set
            {
                this.доходИтField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычПрофИт
        {
            get
            {
                return this.вычПрофИтField;
            }
            set
            {
                this.вычПрофИтField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string УплФактАвИт
        {
            get
            {
                return this.уплФактАвИтField;
            }
            set
            {
                this.уплФактАвИтField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлДокументНДФЛ3ДоходПредпрРасчВидДеят
    {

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
        public ФайлДокументНДФЛ3ДоходПредпрРасчВидДеятВидДеят ВидДеят
        {
            get
            {
                return this.видДеятField;
            }
            set
            {
                this.видДеятField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКВЭД
        {
            get
            {
                return this.оКВЭДField;
            }
            set
            {
                this.оКВЭДField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Доход
        {
            get
            {
                return this.доходField;
            }
            set
            {
                this.доходField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхФакт
        {
            get
            {
                return this.расхФактField;
            }
            set
            {
                this.расхФактField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхФактSpecified
        {
            get
            {
                return this.расхФактFieldSpecified;
            }
            set
            {
                this.расхФактFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхФМат
        {
            get
            {
                return this.расхФМатField;
            }
            set
            {
                this.расхФМатField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхФМатSpecified
        {
            get
            {
                return this.расхФМатFieldSpecified;
            }
            set
            {
                this.расхФМатFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхФАмНач
        {
            get
            {
                return this.расхФАмНачField;
            }
            set
            {
                this.расхФАмНачField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхФАмНачSpecified
        {
            get
            {
                return this.расхФАмНачFieldSpecified;
            }
            set
            {
                this.расхФАмНачFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхФОплТруд
        {
            get
            {
                return this.расхФОплТрудField;
            }
            set
            {
                this.расхФОплТрудField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхФОплТрудSpecified
        {
            get
            {
                return this.расхФОплТрудFieldSpecified;
            }
            set
            {
                this.расхФОплТрудFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхФПроч
        {
            get
            {
                return this.расхФПрочField;
            }
            set
            {
                this.расхФПрочField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхФПрочSpecified
        {
            get
            {
                return this.расхФПрочFieldSpecified;
            }
            set
            {
                this.расхФПрочFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлДокументНДФЛ3ДоходПредпрСведКФХ
    {

        private string годРегКФХField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "gYear")]
        public string ГодРегКФХ
        {
            get
            {
                return this.годРегКФХField;
            }
            set
            {
                this.годРегКФХField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлДокументНДФЛ3ДоходПредпрНБКор1053
    {

        private decimal нБКорСамField;

        private bool нБКорСамFieldSpecified;

        private string налКорСамField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal НБКорСам
        {
            get
            {
                return this.нБКорСамField;
            }
            set
            {
                this.нБКорСамField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НБКорСамSpecified
        {
            get
            {
                return this.нБКорСамFieldSpecified;
            }
            set
            {
                this.нБКорСамFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string НалКорСам
        {
            get
            {
                return this.налКорСамField;
            }
            set
            {
                this.налКорСамField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлДокументНДФЛ3ДоходПредпрПрофНалВыч
    {

        private ФайлДокументНДФЛ3ДоходПредпрПрофНалВычИстДоход истДоходField;

        private decimal расхФактДогГПХField;

        private bool расхФактДогГПХFieldSpecified;

        private decimal расхФактАвтВознField;

        private bool расхФактАвтВознFieldSpecified;

        private decimal расхНормАвтВознField;

        private bool расхНормАвтВознFieldSpecified;

        private decimal общРасхВычField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДФЛ3ДоходПредпрПрофНалВычИстДоход ИстДоход
        {
            get
            {
                return this.истДоходField;
            }
            set
            {
                this.истДоходField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхФактДогГПХ
        {
            get
            {
                return this.расхФактДогГПХField;
            }
            set
            {
                this.расхФактДогГПХField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхФактДогГПХSpecified
        {
            get
            {
                return this.расхФактДогГПХFieldSpecified;
            }
            set
            {
                this.расхФактДогГПХFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхФактАвтВозн
        {
            get
            {
                return this.расхФактАвтВознField;
            }
            set
            {
                this.расхФактАвтВознField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхФактАвтВознSpecified
        {
            get
            {
                return this.расхФактАвтВознFieldSpecified;
            }
            set
            {
                this.расхФактАвтВознFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхНормАвтВозн
        {
            get
            {
                return this.расхНормАвтВознField;
            }
            set
            {
                this.расхНормАвтВознField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхНормАвтВознSpecified
        {
            get
            {
                return this.расхНормАвтВознFieldSpecified;
            }
            set
            {
                this.расхНормАвтВознFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ОбщРасхВыч
        {
            get
            {
                return this.общРасхВычField;
            }
            set
            {
                this.общРасхВычField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлДокументНДФЛ3ДоходОсвПрев
    {

        private decimal матПомРождField;

        private bool матПомРождFieldSpecified;

        private decimal стоимПодарField;

        private bool стоимПодарFieldSpecified;

        private decimal стоимПризField;

        private bool стоимПризFieldSpecified;

        private decimal матПомРабField;

        private bool матПомРабFieldSpecified;

        private decimal возмМедField;

        private bool возмМедFieldSpecified;

        private decimal призРеклField;

        private bool призРеклFieldSpecified;

        private decimal матПомИнвField;

        private bool матПомИнвFieldSpecified;

        private decimal выигрЛотерField;

        private bool выигрЛотерFieldSpecified;

        private decimal матПомОбрField;

        private bool матПомОбрFieldSpecified;

        private decimal помПодарField;

        private bool помПодарFieldSpecified;

        private decimal допСВПенсField;

        private bool допСВПенсFieldSpecified;

        private decimal доходИнField;

        private bool доходИнFieldSpecified;

        private decimal дохНеНалОбщField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal МатПомРожд
        {
            get
            {
                return this.матПомРождField;
            }
            set
            {
                this.матПомРождField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool МатПомРождSpecified
        {
            get
            {
                return this.матПомРождFieldSpecified;
            }
            set
            {
                this.матПомРождFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПодар
        {
            get
            {
                return this.стоимПодарField;
            }
            set
            {
                this.стоимПодарField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПодарSpecified
        {
            get
            {
                return this.стоимПодарFieldSpecified;
            }
            set
            {
                this.стоимПодарFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПриз
        {
            get
            {
                return this.стоимПризField;
            }
            set
            {
                this.стоимПризField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПризSpecified
        {
            get
            {
                return this.стоимПризFieldSpecified;
            }
            set
            {
                this.стоимПризFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal МатПомРаб
        {
            get
            {
                return this.матПомРабField;
            }
            set
            {
                this.матПомРабField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool МатПомРабSpecified
        {
            get
            {
                return this.матПомРабFieldSpecified;
            }
            set
            {
                this.матПомРабFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВозмМед
        {
            get
            {
                return this.возмМедField;
            }
            set
            {
                this.возмМедField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВозмМедSpecified
        {
            get
            {
                return this.возмМедFieldSpecified;
            }
            set
            {
                this.возмМедFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПризРекл
        {
            get
            {
                return this.призРеклField;
            }
            set
            {
                this.призРеклField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПризРеклSpecified
        {
            get
            {
                return this.призРеклFieldSpecified;
            }
            set
            {
                this.призРеклFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal МатПомИнв
        {
            get
            {
                return this.матПомИнвField;
            }
            set
            {
                this.матПомИнвField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool МатПомИнвSpecified
        {
            get
            {
                return this.матПомИнвFieldSpecified;
            }
            set
            {
                this.матПомИнвFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВыигрЛотер
        {
            get
            {
                return this.выигрЛотерField;
            }
            set
            {
                this.выигрЛотерField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВыигрЛотерSpecified
        {
            get
            {
                return this.выигрЛотерFieldSpecified;
            }
            set
            {
                this.выигрЛотерFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal МатПомОбр
        {
            get
            {
                return this.матПомОбрField;
            }
            set
            {
                this.матПомОбрField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool МатПомОбрSpecified
        {
            get
            {
                return this.матПомОбрFieldSpecified;
            }
            set
            {
                this.матПомОбрFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПомПодар
        {
            get
            {
                return this.помПодарField;
            }
            set
            {
                this.помПодарField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПомПодарSpecified
        {
            get
            {
                return this.помПодарFieldSpecified;
            }
            set
            {
                this.помПодарFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДопСВПенс
        {
            get
            {
                return this.допСВПенсField;
            }
            set
            {
                this.допСВПенсField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДопСВПенсSpecified
        {
            get
            {
                return this.допСВПенсFieldSpecified;
            }
            set
            {
                this.допСВПенсFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДоходИн
        {
            get
            {
                return this.доходИнField;
            }
            set
            {
                this.доходИнField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоходИнSpecified
        {
            get
            {
                return this.доходИнFieldSpecified;
            }
            set
            {
                this.доходИнFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДохНеНалОбщ
        {
            get
            {
                return this.дохНеНалОбщField;
            }
            set
            {
                this.дохНеНалОбщField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлДокументНДФЛ3ВычСтандСоц
    {

        private ФайлДокументНДФЛ3ВычСтандСоцРасчВычСтанд расчВычСтандField;

        private ФайлДокументНДФЛ3ВычСтандСоцРасчВычСоцБез2192 расчВычСоцБез2192Field;

        private ФайлДокументНДФЛ3ВычСтандСоцРасчВычСоц2192 расчВычСоц2192Field;

        private ФайлДокументНДФЛ3ВычСтандСоцРасчИнвВыч расчИнвВычField;

        private decimal вычСтандСоцField;

        /// <remarks/>
        public ФайлДокументНДФЛ3ВычСтандСоцРасчВычСтанд РасчВычСтанд
        {
            get
            {
                return this.расчВычСтандField;
            }
            set
            {
                this.расчВычСтандField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РасчВычСоцБез219.2")]
        public ФайлДокументНДФЛ3ВычСтандСоцРасчВычСоцБез2192 РасчВычСоцБез2192
        {
            get
            {
                return this.расчВычСоцБез2192Field;
            }
            set
            {
                this.расчВычСоцБез2192Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РасчВычСоц219.2")]
        public ФайлДокументНДФЛ3ВычСтандСоцРасчВычСоц2192 РасчВычСоц2192
        {
            get
            {
                return this.расчВычСоц2192Field;
            }
            set
            {
                this.расчВычСоц2192Field = value;
            }
        }

        /// <remarks/>
        public ФайлДокументНДФЛ3ВычСтандСоцРасчИнвВыч РасчИнвВыч
        {
            get
            {
                return this.расчИнвВычField;
            }
            set
            {
                this.расчИнвВычField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычСтандСоц
        {
            get
            {
                return this.вычСтандСоцField;
            }
            set
            {
                this.вычСтандСоцField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлДокументНДФЛ3ВычСтандСоцРасчВычСтанд
    {

        private decimal вычСт21811Field;

        private bool вычСт21811FieldSpecified;

        private decimal вычСт21812Field;

        private bool вычСт21812FieldSpecified;

        private decimal вычСтРебField;

        private bool вычСтРебFieldSpecified;

        private decimal вычСтРебЕдField;

        private bool вычСтРебЕдFieldSpecified;

        private decimal вычСтРебИнвField;

        private bool вычСтРебИнвFieldSpecified;

        private decimal вычСтРебИнвЕдField;

        private bool вычСтРебИнвЕдFieldSpecified;

        private decimal общВычСтандПерField;

        private bool общВычСтандПерFieldSpecified;

        private decimal общВычСтандДеклField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("ВычСт218.1.1")]
        public decimal ВычСт21811
        {
            get
            {
                return this.вычСт21811Field;
            }
            set
            {
                this.вычСт21811Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВычСт21811Specified
        {
            get
            {
                return this.вычСт21811FieldSpecified;
            }
            set
            {
                this.вычСт21811FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("ВычСт218.1.2")]
        public decimal ВычСт21812
        {
            get
            {
                return this.вычСт21812Field;
            }
            set
            {
                this.вычСт21812Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВычСт21812Specified
        {
            get
            {
                return this.вычСт21812FieldSpecified;
            }
            set
            {
                this.вычСт21812FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычСтРеб
        {
            get
            {
                return this.вычСтРебField;
            }
            set
            {
                this.вычСтРебField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВычСтРебSpecified
        {
            get
            {
                return this.вычСтРебFieldSpecified;
            }
            set
            {
                this.вычСтРебFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычСтРебЕд
        {
            get
            {
                return this.вычСтРебЕдField;
            }
            set
            {
                this.вычСтРебЕдField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВычСтРебЕдSpecified
        {
            get
            {
                return this.вычСтРебЕдFieldSpecified;
            }
            set
            {
                this.вычСтРебЕдFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычСтРебИнв
        {
            get
            {
                return this.вычСтРебИнвField;
            }
            set
            {
                this.вычСтРебИнвField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВычСтРебИнвSpecified
        {
            get
            {
                return this.вычСтРебИнвFieldSpecified;
            }
            set
            {
                this.вычСтРебИнвFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычСтРебИнвЕд
        {
            get
            {
                return this.вычСтРебИнвЕдField;
            }
            set
            {
                this.вычСтРебИнвЕдField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВычСтРебИнвЕдSpecified
        {
            get
            {
                return this.вычСтРебИнвЕдFieldSpecified;
            }
            set
            {
                this.вычСтРебИнвЕдFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ОбщВычСтандПер
        {
            get
            {
                return this.общВычСтандПерField;
            }
            set
            {
                this.общВычСтандПерField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОбщВычСтандПерSpecified
        {
            get
            {
                return this.общВычСтандПерFieldSpecified;
            }
            set
            {
                this.общВычСтандПерFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ОбщВычСтандДекл
        {
            get
            {
                return this.общВычСтандДеклField;
            }
            set
            {
                this.общВычСтандДеклField = value;
            }
        }
    }
}
