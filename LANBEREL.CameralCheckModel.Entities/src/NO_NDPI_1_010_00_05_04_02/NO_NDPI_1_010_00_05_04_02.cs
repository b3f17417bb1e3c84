namespace LANBEREL.CameralCheckModel.Entities.NO_NDPI_1_010_00_05_04_02 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДПИСумПУ {
        
        private string кБКField;
        
        private string оКТМОField;
        
        private string налПУField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КБК {
            get {
                return this.кБКField;
            }
            set {
                this.кБКField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО {
            get {
                return this.оКТМОField;
            }
            set {
                this.оКТМОField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДПИИсчНалНефт {
        
        private ФайлДокументНДПИИсчНалНефтПокРасчНал[] покРасчНалField;
        
        private ФайлДокументНДПИИсчНалНефтКодДПИ кодДПИField;
        
        private string кБКField;
        
        private ФайлДокументНДПИИсчНалНефтОКЕИ оКЕИField;
        
        [System.Xml.Serialization.XmlElementAttribute("ПокРасчНал")]
        public ФайлДокументНДПИИсчНалНефтПокРасчНал[] ПокРасчНал {
            get {
                return this.покРасчНалField;
            }
            set {
                this.покРасчНалField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДПИИсчНалНефтКодДПИ КодДПИ {
            get {
                return this.кодДПИField;
            }
            set {
                this.кодДПИField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КБК {
            get {
                return this.кБКField;
            }
            set {
                this.кБКField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДПИИсчНалНефтОКЕИ ОКЕИ {
            get {
                return this.оКЕИField;
            }
            set {
                this.оКЕИField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДПИИсчНалНефтПокРасчНал {
        
        private ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтУчНедр[] добНефтУчНедрField;
        
        private ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтЗалеж[] добНефтЗалежField;
        
        private string оКТМОField;
        
        private string серЛицНедрField;
        
        private string номЛицНедрField;
        
        private string видЛицНедрField;
        
        private decimal показДмField;
        
        private string кндпиField;
        
        private decimal коэфКцField;
        
        private decimal коэфКвField;
        
        private decimal степеньСвField;
        
        private decimal коэфКзField;
        
        private decimal коэфКдвField;
        
        private string коэфКканField;
        
        private string налИсчислField;
        
        private string налВычField;
        
        private string налУплField;
        
        [System.Xml.Serialization.XmlElementAttribute("ДобНефтУчНедр")]
        public ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтУчНедр[] ДобНефтУчНедр {
            get {
                return this.добНефтУчНедрField;
            }
            set {
                this.добНефтУчНедрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ДобНефтЗалеж")]
        public ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтЗалеж[] ДобНефтЗалеж {
            get {
                return this.добНефтЗалежField;
            }
            set {
                this.добНефтЗалежField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО {
            get {
                return this.оКТМОField;
            }
            set {
                this.оКТМОField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СерЛицНедр {
            get {
                return this.серЛицНедрField;
            }
            set {
                this.серЛицНедрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомЛицНедр {
            get {
                return this.номЛицНедрField;
            }
            set {
                this.номЛицНедрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидЛицНедр {
            get {
                return this.видЛицНедрField;
            }
            set {
                this.видЛицНедрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПоказДм {
            get {
                return this.показДмField;
            }
            set {
                this.показДмField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Кндпи {
            get {
                return this.кндпиField;
            }
            set {
                this.кндпиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal КоэфКц {
            get {
                return this.коэфКцField;
            }
            set {
                this.коэфКцField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal КоэфКв {
            get {
                return this.коэфКвField;
            }
            set {
                this.коэфКвField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтепеньСв {
            get {
                return this.степеньСвField;
            }
            set {
                this.степеньСвField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal КоэфКз {
            get {
                return this.коэфКзField;
            }
            set {
                this.коэфКзField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal КоэфКдв {
            get {
                return this.коэфКдвField;
            }
            set {
                this.коэфКдвField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string КоэфКкан {
            get {
                return this.коэфКканField;
            }
            set {
                this.коэфКканField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалИсчисл {
            get {
                return this.налИсчислField;
            }
            set {
                this.налИсчислField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалВыч {
            get {
                return this.налВычField;
            }
            set {
                this.налВычField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалУпл {
            get {
                return this.налУплField;
            }
            set {
                this.налУплField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтЗалеж {
        
        private ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтЗалежКолНефтОсн[] колНефтОснField;
        
        private string наимЗлжField;
        
        private decimal эфТолщПластField;
        
        private decimal проницЗлжField;
        
        private string глубПластField;
        
        private decimal плотнНефтField;
        
        private decimal показатДмField;
        
        private decimal степеньСвзField;
        
        private decimal коэфКдField;
        
        private string колНалПерField;
        
        private decimal коэфКдвField;
        
        private string колНалПерСт0Field;
        
        private string налИсчислЗлжField;
        
        [System.Xml.Serialization.XmlElementAttribute("КолНефтОсн")]
        public ФайлДокументНДПИИсчНалНефтПокРасчНалДобНефтЗалежКолНефтОсн[] КолНефтОсн {
            get {
                return this.колНефтОснField;
            }
            set {
                this.колНефтОснField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимЗлж {
            get {
                return this.наимЗлжField;
            }
            set {
                this.наимЗлжField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ЭфТолщПласт {
            get {
                return this.эфТолщПластField;
            }
            set {
                this.эфТолщПластField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПроницЗлж {
            get {
                return this.проницЗлжField;
            }
            set {
                this.проницЗлжField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ГлубПласт {
            get {
                return this.глубПластField;
            }
            set {
                this.глубПластField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПлотнНефт {
            get {
                return this.плотнНефтField;
            }
            set {
                this.плотнНефтField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПоказатДм {
            get {
                return this.показатДмField;
            }
            set {
                this.показатДмField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтепеньСвз {
            get {
                return this.степеньСвзField;
            }
            set {
                this.степеньСвзField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal КоэфКд {
            get {
                return this.коэфКдField;
            }
            set {
                this.коэфКдField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string КолНалПер {
            get {
                return this.колНалПерField;
            }
            set {
                this.колНалПерField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal КоэфКдв {
            get {
                return this.коэфКдвField;
            }
            set {
                this.коэфКдвField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string КолНалПерСт0 {
            get {
                return this.колНалПерСт0Field;
            }
            set {
                this.колНалПерСт0Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалИсчислЗлж {
            get {
                return this.налИсчислЗлжField;
            }
            set {
                this.налИсчислЗлжField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДПИИсчНалГаз {
        
        private ФайлДокументНДПИИсчНалГазПокРасчНал[] покРасчНалField;
        
        private ФайлДокументНДПИИсчНалГазКодДПИ кодДПИField;
        
        private string кБКField;
        
        private string оКЕИField;
        
        private string налИсчислField;
        
        private string показатТгField;
        
        private decimal коэфОвField;
        
        private decimal коэфКгпнField;
        
        [System.Xml.Serialization.XmlElementAttribute("ПокРасчНал")]
        public ФайлДокументНДПИИсчНалГазПокРасчНал[] ПокРасчНал {
            get {
                return this.покРасчНалField;
            }
            set {
                this.покРасчНалField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДПИИсчНалГазКодДПИ КодДПИ {
            get {
                return this.кодДПИField;
            }
            set {
                this.кодДПИField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КБК {
            get {
                return this.кБКField;
            }
            set {
                this.кБКField = value;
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
        public string НалИсчисл {
            get {
                return this.налИсчислField;
            }
            set {
                this.налИсчислField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПоказатТг {
            get {
                return this.показатТгField;
            }
            set {
                this.показатТгField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal КоэфОв {
            get {
                return this.коэфОвField;
            }
            set {
                this.коэфОвField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal КоэфКгпн {
            get {
                return this.коэфКгпнField;
            }
            set {
                this.коэфКгпнField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДПИИсчНалГазПокРасчНал {
        
        private ФайлДокументНДПИИсчНалГазПокРасчНалКолДПИЗал[] колДПИЗалField;
        
        private string оКТМОField;
        
        private string серЛицНедрField;
        
        private string номЛицНедрField;
        
        private string видЛицНедрField;
        
        private decimal степеньСвгField;
        
        private decimal значенЕутField;
        
        private decimal коэфКкмField;
        
        private bool коэфКкмFieldSpecified;
        
        private decimal коэфДгField;
        
        [System.Xml.Serialization.XmlElementAttribute("КолДПИЗал")]
        public ФайлДокументНДПИИсчНалГазПокРасчНалКолДПИЗал[] КолДПИЗал {
            get {
                return this.колДПИЗалField;
            }
            set {
                this.колДПИЗалField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО {
            get {
                return this.оКТМОField;
            }
            set {
                this.оКТМОField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СерЛицНедр {
            get {
                return this.серЛицНедрField;
            }
            set {
                this.серЛицНедрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомЛицНедр {
            get {
                return this.номЛицНедрField;
            }
            set {
                this.номЛицНедрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидЛицНедр {
            get {
                return this.видЛицНедрField;
            }
            set {
                this.видЛицНедрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтепеньСвг {
            get {
                return this.степеньСвгField;
            }
            set {
                this.степеньСвгField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ЗначенЕут {
            get {
                return this.значенЕутField;
            }
            set {
                this.значенЕутField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal КоэфКкм {
            get {
                return this.коэфКкмField;
            }
            set {
                this.коэфКкмField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоэфКкмSpecified {
            get {
                return this.коэфКкмFieldSpecified;
            }
            set {
                this.коэфКкмFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal КоэфДг {
            get {
                return this.коэфДгField;
            }
            set {
                this.коэфДгField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДПИИсчНалГазПокРасчНалКолДПИЗал {
        
        private ФайлДокументНДПИИсчНалГазПокРасчНалКолДПИЗалКолДПИЗалОсн[] колДПИЗалОснField;
        
        private string наимЗлжField;
        
        private string глубПластField;
        
        private decimal плотнУВСырьяField;
        
        private decimal значениеКвгField;
        
        private decimal значениеКрField;
        
        private decimal значениеКгзField;
        
        private decimal значениеКасField;
        
        private decimal значениеКорзField;
        
        private decimal коэфКсField;
        
        private string налИсчислЗлжField;
        
        [System.Xml.Serialization.XmlElementAttribute("КолДПИЗалОсн")]
        public ФайлДокументНДПИИсчНалГазПокРасчНалКолДПИЗалКолДПИЗалОсн[] КолДПИЗалОсн {
            get {
                return this.колДПИЗалОснField;
            }
            set {
                this.колДПИЗалОснField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимЗлж {
            get {
                return this.наимЗлжField;
            }
            set {
                this.наимЗлжField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ГлубПласт {
            get {
                return this.глубПластField;
            }
            set {
                this.глубПластField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПлотнУВСырья {
            get {
                return this.плотнУВСырьяField;
            }
            set {
                this.плотнУВСырьяField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ЗначениеКвг {
            get {
                return this.значениеКвгField;
            }
            set {
                this.значениеКвгField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ЗначениеКр {
            get {
                return this.значениеКрField;
            }
            set {
                this.значениеКрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ЗначениеКгз {
            get {
                return this.значениеКгзField;
            }
            set {
                this.значениеКгзField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ЗначениеКас {
            get {
                return this.значениеКасField;
            }
            set {
                this.значениеКасField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ЗначениеКорз {
            get {
                return this.значениеКорзField;
            }
            set {
                this.значениеКорзField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal КоэфКс {
            get {
                return this.коэфКсField;
            }
            set {
                this.коэфКсField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалИсчислЗлж {
            get {
                return this.налИсчислЗлжField;
            }
            set {
                this.налИсчислЗлжField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДПИИсчУплНалНов {
        
        private ФайлДокументНДПИИсчУплНалНовКолПИНалОсн[] колПИНалОснField;
        
        private string кодДПИField;
        
        private string кБКField;
        
        private string оКЕИField;
        
        private string оКТМОField;
        
        private string серЛицНедрField;
        
        private string номЛицНедрField;
        
        private string видЛицНедрField;
        
        private string наимМестField;
        
        private string начДобУВСField;
        
        private decimal стоимЕдПИField;
        
        private bool стоимЕдПИFieldSpecified;
        
        private decimal стоимЕдПИМинField;
        
        private decimal колРеалДПИField;
        
        private bool колРеалДПИFieldSpecified;
        
        private decimal вырРеалДПИField;
        
        private bool вырРеалДПИFieldSpecified;
        
        private decimal вырРеалДПИ1053Field;
        
        private bool вырРеалДПИ1053FieldSpecified;
        
        private decimal налБазаField;
        
        private string налИсчислField;
        
        private string налИсчисл1053Field;
        
        [System.Xml.Serialization.XmlElementAttribute("КолПИНалОсн")]
        public ФайлДокументНДПИИсчУплНалНовКолПИНалОсн[] КолПИНалОсн {
            get {
                return this.колПИНалОснField;
            }
            set {
                this.колПИНалОснField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодДПИ {
            get {
                return this.кодДПИField;
            }
            set {
                this.кодДПИField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КБК {
            get {
                return this.кБКField;
            }
            set {
                this.кБКField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО {
            get {
                return this.оКТМОField;
            }
            set {
                this.оКТМОField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СерЛицНедр {
            get {
                return this.серЛицНедрField;
            }
            set {
                this.серЛицНедрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомЛицНедр {
            get {
                return this.номЛицНедрField;
            }
            set {
                this.номЛицНедрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидЛицНедр {
            get {
                return this.видЛицНедрField;
            }
            set {
                this.видЛицНедрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимМест {
            get {
                return this.наимМестField;
            }
            set {
                this.наимМестField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НачДобУВС {
            get {
                return this.начДобУВСField;
            }
            set {
                this.начДобУВСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимЕдПИ {
            get {
                return this.стоимЕдПИField;
            }
            set {
                this.стоимЕдПИField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимЕдПИSpecified {
            get {
                return this.стоимЕдПИFieldSpecified;
            }
            set {
                this.стоимЕдПИFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимЕдПИМин {
            get {
                return this.стоимЕдПИМинField;
            }
            set {
                this.стоимЕдПИМинField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal КолРеалДПИ {
            get {
                return this.колРеалДПИField;
            }
            set {
                this.колРеалДПИField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КолРеалДПИSpecified {
            get {
                return this.колРеалДПИFieldSpecified;
            }
            set {
                this.колРеалДПИFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВырРеалДПИ {
            get {
                return this.вырРеалДПИField;
            }
            set {
                this.вырРеалДПИField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВырРеалДПИSpecified {
            get {
                return this.вырРеалДПИFieldSpecified;
            }
            set {
                this.вырРеалДПИFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ВырРеалДПИ105.3")]
        public decimal ВырРеалДПИ1053 {
            get {
                return this.вырРеалДПИ1053Field;
            }
            set {
                this.вырРеалДПИ1053Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВырРеалДПИ1053Specified {
            get {
                return this.вырРеалДПИ1053FieldSpecified;
            }
            set {
                this.вырРеалДПИ1053FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal НалБаза {
            get {
                return this.налБазаField;
            }
            set {
                this.налБазаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалИсчисл {
            get {
                return this.налИсчислField;
            }
            set {
                this.налИсчислField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("НалИсчисл105.3", DataType="integer")]
        public string НалИсчисл1053 {
            get {
                return this.налИсчисл1053Field;
            }
            set {
                this.налИсчисл1053Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДПИИсчУплНалИскл {
        
        private ФайлДокументНДПИИсчУплНалИсклКолПИУчНал[] колПИУчНалField;
        
        private ФайлДокументНДПИИсчУплНалИсклРасчНалУпл расчНалУплField;
        
        private string кодДПИField;
        
        private string кБКField;
        
        private string оКЕИField;

        private decimal налСтавкаField;

        [System.Xml.Serialization.XmlElementAttribute("КолПИУчНал")]
        public ФайлДокументНДПИИсчУплНалИсклКолПИУчНал[] КолПИУчНал {
            get {
                return this.колПИУчНалField;
            }
            set {
                this.колПИУчНалField = value;
            }
        }
        
        public ФайлДокументНДПИИсчУплНалИсклРасчНалУпл РасчНалУпл {
            get {
                return this.расчНалУплField;
            }
            set {
                this.расчНалУплField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодДПИ {
            get {
                return this.кодДПИField;
            }
            set {
                this.кодДПИField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КБК {
            get {
                return this.кБКField;
            }
            set {
                this.кБКField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal НалСтавка {
            get {
                return this.налСтавкаField;
            }
            set {
                this.налСтавкаField = value;
            }
        }
    }
}
