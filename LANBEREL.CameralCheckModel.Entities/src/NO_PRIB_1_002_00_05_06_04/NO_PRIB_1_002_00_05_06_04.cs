namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04 {

    // ПРИМЕЧАНИЕ. Для создания требуемого кода может использоваться такая категория XSD-схемы Microsoft Visual Studio, как "Вставить cпецальные возможности XML" в меню "Правка".


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class РаспрНалСубРФТип {
        
        private string типНПField;
        
        private string обРасчField;
        
        private string наимОПField;
        
        private string кППОПField;
        
        private РаспрНалСубРФТипОбязУплНалОП обязУплНалОПField;
        
        private string налБазаОргField;
        
        private string налБазаБезЛиквОПField;
        
        private decimal доляНалБазField;

        private bool доляНалБазFieldSpecified;
        
        private string налБазаДоляField;

        private decimal ставНалСубРФField;

        private bool ставНалСубРФFieldSpecified;
        
        private string сумНалField;
        
        private string налНачислСубРФField;
        
        private string налВыплВнеРФField;
        
        private string сумНалПField;
        
        private string месАвПлатField;
        
        private string месАвПлат1КвСледField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ТипНП {
            get {
                return this.типНПField;
            }
            set {
                this.типНПField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОбРасч {
            get {
                return this.обРасчField;
            }
            set {
                this.обРасчField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимОП {
            get {
                return this.наимОПField;
            }
            set {
                this.наимОПField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КППОП {
            get {
                return this.кППОПField;
            }
            set {
                this.кППОПField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public РаспрНалСубРФТипОбязУплНалОП ОбязУплНалОП {
            get {
                return this.обязУплНалОПField;
            }
            set {
                this.обязУплНалОПField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалБазаОрг {
            get {
                return this.налБазаОргField;
            }
            set {
                this.налБазаОргField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалБазаБезЛиквОП {
            get {
                return this.налБазаБезЛиквОПField;
            }
            set {
                this.налБазаБезЛиквОПField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДоляНалБаз {
            get {
                return this.доляНалБазField;
            }
            set {
                this.доляНалБазField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоляНалБазSpecified {
            get {
                return this.доляНалБазFieldSpecified;
            }
            set {
                this.доляНалБазFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалБазаДоля {
            get {
                return this.налБазаДоляField;
            }
            set {
                this.налБазаДоляField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтавНалСубРФ {
            get {
                return this.ставНалСубРФField;
            }
            set {
                this.ставНалСубРФField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтавНалСубРФSpecified {
            get {
                return this.ставНалСубРФFieldSpecified;
            }
            set {
                this.ставНалСубРФFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНал {
            get {
                return this.сумНалField;
            }
            set {
                this.сумНалField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалНачислСубРФ {
            get {
                return this.налНачислСубРФField;
            }
            set {
                this.налНачислСубРФField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалВыплВнеРФ {
            get {
                return this.налВыплВнеРФField;
            }
            set {
                this.налВыплВнеРФField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНалП {
            get {
                return this.сумНалПField;
            }
            set {
                this.сумНалПField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string МесАвПлат {
            get {
                return this.месАвПлатField;
            }
            set {
                this.месАвПлатField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string МесАвПлат1КвСлед {
            get {
                return this.месАвПлат1КвСледField;
            }
            set {
                this.месАвПлат1КвСледField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ПУМесТип {
        
        private string кБКField;
        
        private string авПлат1Field;
        
        private string авПлат2Field;
        
        private string авПлат3Field;
        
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
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string АвПлат1 {
            get {
                return this.авПлат1Field;
            }
            set {
                this.авПлат1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string АвПлат2 {
            get {
                return this.авПлат2Field;
            }
            set {
                this.авПлат2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string АвПлат3 {
            get {
                return this.авПлат3Field;
            }
            set {
                this.авПлат3Field = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ПУАвТип {
        
        private string кБКField;
        
        private string налПУField;
        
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
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалПУ {
            get {
                return this.налПУField;
            }
            set {
                this.налПУField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументПрибыль {
        
        private ФайлДокументПрибыльНалПУ налПУField;
        
        private object[] itemsField;
        
        private ФайлДокументПрибыльНалУдНА налУдНАField;
        
        private ФайлДокументПрибыльНалДохСтав[] налДохСтавField;
        
        private object[] items1Field;
        
        private ФайлДокументПрибыльДохРасНалБазаНПФ дохРасНалБазаНПФField;
        
        private ФайлДокументПрибыльЦелИспИмущ целИспИмущField;
        
        private ФайлДокументПрибыльСвЦелСред[] дохНеУч_РасхУчField;
        
        private ФайлДокументПрибыльСведДохФЛ[] сведДохФЛField;

        /// <remarks/>
        public ФайлДокументПрибыльНалПУ НалПУ {
            get {
                return this.налПУField;
            }
            set {
                this.налПУField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РаспрНалСубРФ", typeof(РаспрНалСубРФТип))]
        [System.Xml.Serialization.XmlElementAttribute("РасчНал", typeof(ФайлДокументПрибыльРасчНал))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрибыльНалУдНА НалУдНА {
            get {
                return this.налУдНАField;
            }
            set {
                this.налУдНАField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("НалДохСтав")]
        public ФайлДокументПрибыльНалДохСтав[] НалДохСтав {
            get {
                return this.налДохСтавField;
            }
            set {
                this.налДохСтавField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("НалБазОпОсобН", typeof(ФайлДокументПрибыльНалБазОпОсобН))]
        [System.Xml.Serialization.XmlElementAttribute("НалБазОпОсобС", typeof(ФайлДокументПрибыльНалБазОпОсобС))]
        public object[] Items1 {
            get {
                return this.items1Field;
            }
            set {
                this.items1Field = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрибыльДохРасНалБазаНПФ ДохРасНалБазаНПФ {
            get {
                return this.дохРасНалБазаНПФField;
            }
            set {
                this.дохРасНалБазаНПФField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрибыльЦелИспИмущ ЦелИспИмущ {
            get {
                return this.целИспИмущField;
            }
            set {
                this.целИспИмущField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("СвЦелСред", IsNullable=false)]
        public ФайлДокументПрибыльСвЦелСред[] ДохНеУч_РасхУч {
            get {
                return this.дохНеУч_РасхУчField;
            }
            set {
                this.дохНеУч_РасхУчField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведДохФЛ")]
        public ФайлДокументПрибыльСведДохФЛ[] СведДохФЛ {
            get {
                return this.сведДохФЛField;
            }
            set {
                this.сведДохФЛField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументПрибыльНалПУ {
        
        private ФайлДокументПрибыльНалПУНалПУАв[] налПУАвField;
        
        private ФайлДокументПрибыльНалПУНалПУМес[] налПУМесField;
        
        private ФайлДокументПрибыльНалПУНалПУПроц[] налПУПроцField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("НалПУАв")]
        public ФайлДокументПрибыльНалПУНалПУАв[] НалПУАв {
            get {
                return this.налПУАвField;
            }
            set {
                this.налПУАвField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("НалПУМес")]
        public ФайлДокументПрибыльНалПУНалПУМес[] НалПУМес {
            get {
                return this.налПУМесField;
            }
            set {
                this.налПУМесField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("НалПУПроц")]
        public ФайлДокументПрибыльНалПУНалПУПроц[] НалПУПроц {
            get {
                return this.налПУПроцField;
            }
            set {
                this.налПУПроцField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументПрибыльНалПУНалПУМес {
        
        private ПУМесТип федБджField;
        
        private ПУМесТип субБджField;
        
        private string квИсчислАвField;

        private bool квИсчислАвFieldSpecified;
        
        private string оКТМОField;
        
        /// <remarks/>
        public ПУМесТип ФедБдж {
            get {
                return this.федБджField;
            }
            set {
                this.федБджField = value;
            }
        }
        
        /// <remarks/>
        public ПУМесТип СубБдж {
            get {
                return this.субБджField;
            }
            set {
                this.субБджField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КвИсчислАв {
            get {
                return this.квИсчислАвField;
            }
            set {
                this.квИсчислАвField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КвИсчислАвSpecified {
            get {
                return this.квИсчислАвFieldSpecified;
            }
            set {
                this.квИсчислАвFieldSpecified = value;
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументПрибыльНалПУНалПУПроц {
        
        private ФайлДокументПрибыльНалПУНалПУПроцУплСрок[] уплСрокField;
        
        private string видПлатField;
        
        private string оКТМОField;
        
        private string кБКField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("УплСрок")]
        public ФайлДокументПрибыльНалПУНалПУПроцУплСрок[] УплСрок {
            get {
                return this.уплСрокField;
            }
            set {
                this.уплСрокField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидПлат {
            get {
                return this.видПлатField;
            }
            set {
                this.видПлатField = value;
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
        public string КБК {
            get {
                return this.кБКField;
            }
            set {
                this.кБКField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументПрибыльРасчНал {
        
        private ФайлДокументПрибыльРасчНалДохРеалВнеРеал дохРеалВнеРеалField;
        
        private ФайлДокументПрибыльРасчНалРасхРеалВнеРеал расхРеалВнеРеалField;
        
        private ФайлДокументПрибыльРасчНалРасчРасхОпер расчРасхОперField;
        
        private ФайлДокументПрибыльРасчНалУбытУменНБ[] убытУменНБField;
        
        private РаспрНалСубРФТип[] распрНалСубРФField;
        
        private ФайлДокументПрибыльРасчНалРасчНалГруп[] расчНалГрупField;
        
        private ФайлДокументПрибыльРасчНалДохРасхУчГруп[] дохРасхУчГрупНБField;
        
        private string типНПField;
        
        private string серЛицНедрField;
        
        private string номЛицНедрField;
        
        private string видЛицНедрField;
        
        private string номМорМестField;
        
        private string дохРеалField;
        
        private string дохВнереалField;
        
        private string расхУмРеалField;
        
        private string расхВнереалField;
        
        private string убыткиField;
        
        private string прибУбField;
        
        private string дохИсклПрибField;
        
        private string прибБРСт0Field;
        
        private string сумЛьготField;
        
        private string налБазаField;
        
        private string убытУмНБField;
        
        private string налБазаИсчField;
        
        private string налБазаИсчСубField;
        
        private decimal ставНалВсегоField;

        private bool ставНалВсегоFieldSpecified;
        
        private decimal ставНалФБField;

        private bool ставНалФБFieldSpecified;
        
        private decimal ставНалСубField;

        private bool ставНалСубFieldSpecified;
        
        private decimal ставНалСуб284Field;

        private bool ставНалСуб284FieldSpecified;
        
        private string налИсчислField;
        
        private string налИсчислФБField;
        
        private string налИсчислСубField;
        
        private string авНачислField;
        
        private string авНачислФБField;
        
        private string авНачислСубField;
        
        private string налВыпл311Field;
        
        private string налВыпл311ФБField;
        
        private string налВыпл311СубField;
        
        private string налДоплФБField;
        
        private string налДоплСубField;
        
        private string налУменФБField;
        
        private string налУменСубField;
        
        private string авПлатМесField;
        
        private string авПлатМесФБField;
        
        private string авПлатМесСубField;
        
        private string авПлатУпл1КвField;
        
        private string авПлатУпл1КвФБField;
        
        private string авПлатУпл1КвСубField;

        /// <remarks/>
        public ФайлДокументПрибыльРасчНалДохРеалВнеРеал ДохРеалВнеРеал {
            get {
                return this.дохРеалВнеРеалField;
            }
            set {
                this.дохРеалВнеРеалField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрибыльРасчНалРасхРеалВнеРеал РасхРеалВнеРеал {
            get {
                return this.расхРеалВнеРеалField;
            }
            set {
                this.расхРеалВнеРеалField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрибыльРасчНалРасчРасхОпер РасчРасхОпер {
            get {
                return this.расчРасхОперField;
            }
            set {
                this.расчРасхОперField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("УбытУменНБ")]
        public ФайлДокументПрибыльРасчНалУбытУменНБ[] УбытУменНБ {
            get {
                return this.убытУменНБField;
            }
            set {
                this.убытУменНБField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РаспрНалСубРФ")]
        public РаспрНалСубРФТип[] РаспрНалСубРФ {
            get {
                return this.распрНалСубРФField;
            }
            set {
                this.распрНалСубРФField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РасчНалГруп")]
        public ФайлДокументПрибыльРасчНалРасчНалГруп[] РасчНалГруп {
            get {
                return this.расчНалГрупField;
            }
            set {
                this.расчНалГрупField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ДохРасхУчГруп", IsNullable=false)]
        public ФайлДокументПрибыльРасчНалДохРасхУчГруп[] ДохРасхУчГрупНБ {
            get {
                return this.дохРасхУчГрупНБField;
            }
            set {
                this.дохРасхУчГрупНБField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ТипНП {
            get {
                return this.типНПField;
            }
            set {
                this.типНПField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СерЛицНедр {
            get {
                return this.серЛицНедрField;
            }
            set {
                this.серЛицНедрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомЛицНедр {
            get {
                return this.номЛицНедрField;
            }
            set {
                this.номЛицНедрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидЛицНедр {
            get {
                return this.видЛицНедрField;
            }
            set {
                this.видЛицНедрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомМорМест {
            get {
                return this.номМорМестField;
            }
            set {
                this.номМорМестField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохРеал {
            get {
                return this.дохРеалField;
            }
            set {
                this.дохРеалField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохВнереал {
            get {
                return this.дохВнереалField;
            }
            set {
                this.дохВнереалField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасхУмРеал {
            get {
                return this.расхУмРеалField;
            }
            set {
                this.расхУмРеалField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасхВнереал {
            get {
                return this.расхВнереалField;
            }
            set {
                this.расхВнереалField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Убытки {
            get {
                return this.убыткиField;
            }
            set {
                this.убыткиField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПрибУб {
            get {
                return this.прибУбField;
            }
            set {
                this.прибУбField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохИсклПриб {
            get {
                return this.дохИсклПрибField;
            }
            set {
                this.дохИсклПрибField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПрибБРСт0 {
            get {
                return this.прибБРСт0Field;
            }
            set {
                this.прибБРСт0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумЛьгот {
            get {
                return this.сумЛьготField;
            }
            set {
                this.сумЛьготField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалБаза {
            get {
                return this.налБазаField;
            }
            set {
                this.налБазаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string УбытУмНБ {
            get {
                return this.убытУмНБField;
            }
            set {
                this.убытУмНБField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалБазаИсч {
            get {
                return this.налБазаИсчField;
            }
            set {
                this.налБазаИсчField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалБазаИсчСуб {
            get {
                return this.налБазаИсчСубField;
            }
            set {
                this.налБазаИсчСубField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтавНалВсего {
            get {
                return this.ставНалВсегоField;
            }
            set {
                this.ставНалВсегоField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтавНалВсегоSpecified {
            get {
                return this.ставНалВсегоFieldSpecified;
            }
            set {
                this.ставНалВсегоFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтавНалФБ {
            get {
                return this.ставНалФБField;
            }
            set {
                this.ставНалФБField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтавНалФБSpecified {
            get {
                return this.ставНалФБFieldSpecified;
            }
            set {
                this.ставНалФБFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтавНалСуб {
            get {
                return this.ставНалСубField;
            }
            set {
                this.ставНалСубField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтавНалСубSpecified {
            get {
                return this.ставНалСубFieldSpecified;
            }
            set {
                this.ставНалСубFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтавНалСуб284 {
            get {
                return this.ставНалСуб284Field;
            }
            set {
                this.ставНалСуб284Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтавНалСуб284Specified {
            get {
                return this.ставНалСуб284FieldSpecified;
            }
            set {
                this.ставНалСуб284FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалИсчисл {
            get {
                return this.налИсчислField;
            }
            set {
                this.налИсчислField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалИсчислФБ {
            get {
                return this.налИсчислФБField;
            }
            set {
                this.налИсчислФБField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалИсчислСуб {
            get {
                return this.налИсчислСубField;
            }
            set {
                this.налИсчислСубField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string АвНачисл {
            get {
                return this.авНачислField;
            }
            set {
                this.авНачислField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string АвНачислФБ {
            get {
                return this.авНачислФБField;
            }
            set {
                this.авНачислФБField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string АвНачислСуб {
            get {
                return this.авНачислСубField;
            }
            set {
                this.авНачислСубField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалВыпл311 {
            get {
                return this.налВыпл311Field;
            }
            set {
                this.налВыпл311Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалВыпл311ФБ {
            get {
                return this.налВыпл311ФБField;
            }
            set {
                this.налВыпл311ФБField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалВыпл311Суб {
            get {
                return this.налВыпл311СубField;
            }
            set {
                this.налВыпл311СубField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалДоплФБ {
            get {
                return this.налДоплФБField;
            }
            set {
                this.налДоплФБField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалДоплСуб {
            get {
                return this.налДоплСубField;
            }
            set {
                this.налДоплСубField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалУменФБ {
            get {
                return this.налУменФБField;
            }
            set {
                this.налУменФБField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалУменСуб {
            get {
                return this.налУменСубField;
            }
            set {
                this.налУменСубField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string АвПлатМес {
            get {
                return this.авПлатМесField;
            }
            set {
                this.авПлатМесField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string АвПлатМесФБ {
            get {
                return this.авПлатМесФБField;
            }
            set {
                this.авПлатМесФБField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string АвПлатМесСуб {
            get {
                return this.авПлатМесСубField;
            }
            set {
                this.авПлатМесСубField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string АвПлатУпл1Кв {
            get {
                return this.авПлатУпл1КвField;
            }
            set {
                this.авПлатУпл1КвField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string АвПлатУпл1КвФБ {
            get {
                return this.авПлатУпл1КвФБField;
            }
            set {
                this.авПлатУпл1КвФБField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string АвПлатУпл1КвСуб {
            get {
                return this.авПлатУпл1КвСубField;
            }
            set {
                this.авПлатУпл1КвСубField = value;
            }
        }
    }
}
