#pragma warning disable 1591

namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_13_01 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВыч {
        
        private ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВычСвОбъектРасх[] свОбъектРасхField;
        
        private decimal вычНовЗачПредField;
        
        private bool вычНовЗачПредFieldSpecified;
        
        private decimal вычПроцЗачПредField;
        
        private bool вычПроцЗачПредFieldSpecified;
        
        private decimal вычНАУведField;
        
        private bool вычНАУведFieldSpecified;
        
        private decimal процНАУведField;
        
        private bool процНАУведFieldSpecified;
        
        private decimal налБаз13БезВычField;
        
        private bool налБаз13БезВычFieldSpecified;
        
        private decimal расхНовВычНДField;
        
        private bool расхНовВычНДFieldSpecified;
        
        private decimal процВычНДField;
        
        private bool процВычНДFieldSpecified;
        
        private decimal остИВБезПроцField;
        
        private decimal остИВУплПроцField;
        
        [System.Xml.Serialization.XmlElementAttribute("СвОбъектРасх")]
        public ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВычСвОбъектРасх[] СвОбъектРасх {
            get {
                return this.свОбъектРасхField;
            }
            set {
                this.свОбъектРасхField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычНовЗачПред {
            get {
                return this.вычНовЗачПредField;
            }
            set {
                this.вычНовЗачПредField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВычНовЗачПредSpecified {
            get {
                return this.вычНовЗачПредFieldSpecified;
            }
            set {
                this.вычНовЗачПредFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычПроцЗачПред {
            get {
                return this.вычПроцЗачПредField;
            }
            set {
                this.вычПроцЗачПредField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВычПроцЗачПредSpecified {
            get {
                return this.вычПроцЗачПредFieldSpecified;
            }
            set {
                this.вычПроцЗачПредFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычНАУвед {
            get {
                return this.вычНАУведField;
            }
            set {
                this.вычНАУведField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВычНАУведSpecified {
            get {
                return this.вычНАУведFieldSpecified;
            }
            set {
                this.вычНАУведFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПроцНАУвед {
            get {
                return this.процНАУведField;
            }
            set {
                this.процНАУведField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПроцНАУведSpecified {
            get {
                return this.процНАУведFieldSpecified;
            }
            set {
                this.процНАУведFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal НалБаз13БезВыч {
            get {
                return this.налБаз13БезВычField;
            }
            set {
                this.налБаз13БезВычField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НалБаз13БезВычSpecified {
            get {
                return this.налБаз13БезВычFieldSpecified;
            }
            set {
                this.налБаз13БезВычFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхНовВычНД {
            get {
                return this.расхНовВычНДField;
            }
            set {
                this.расхНовВычНДField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхНовВычНДSpecified {
            get {
                return this.расхНовВычНДFieldSpecified;
            }
            set {
                this.расхНовВычНДFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПроцВычНД {
            get {
                return this.процВычНДField;
            }
            set {
                this.процВычНДField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПроцВычНДSpecified {
            get {
                return this.процВычНДFieldSpecified;
            }
            set {
                this.процВычНДFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ОстИВБезПроц {
            get {
                return this.остИВБезПроцField;
            }
            set {
                this.остИВБезПроцField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ОстИВУплПроц {
            get {
                return this.остИВУплПроцField;
            }
            set {
                this.остИВУплПроцField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВычСвОбъектРасх {
        
        private ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВычСвОбъектРасхСведОбъект сведОбъектField;
        
        private ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВычСвОбъектРасхКодНаимОб кодНаимОбField;
        
        private ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВычСвОбъектРасхПризнакНП признакНПField;
        
        private string датаАктField;
        
        private string датаРегЖилField;
        
        private string датаРегЗемField;
        
        private string долСобствField;
        
        private decimal сумРасхФактField;
        
        private bool сумРасхФактFieldSpecified;
        
        private decimal сумФактУплПроцField;
        
        private bool сумФактУплПроцFieldSpecified;
        
        public ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВычСвОбъектРасхСведОбъект СведОбъект {
            get {
                return this.сведОбъектField;
            }
            set {
                this.сведОбъектField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВычСвОбъектРасхКодНаимОб КодНаимОб {
            get {
                return this.кодНаимОбField;
            }
            set {
                this.кодНаимОбField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВычСвОбъектРасхПризнакНП ПризнакНП {
            get {
                return this.признакНПField;
            }
            set {
                this.признакНПField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаАкт {
            get {
                return this.датаАктField;
            }
            set {
                this.датаАктField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаРегЖил {
            get {
                return this.датаРегЖилField;
            }
            set {
                this.датаРегЖилField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаРегЗем {
            get {
                return this.датаРегЗемField;
            }
            set {
                this.датаРегЗемField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДолСобств {
            get {
                return this.долСобствField;
            }
            set {
                this.долСобствField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумРасхФакт {
            get {
                return this.сумРасхФактField;
            }
            set {
                this.сумРасхФактField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумРасхФактSpecified {
            get {
                return this.сумРасхФактFieldSpecified;
            }
            set {
                this.сумРасхФактFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумФактУплПроц {
            get {
                return this.сумФактУплПроцField;
            }
            set {
                this.сумФактУплПроцField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумФактУплПроцSpecified {
            get {
                return this.сумФактУплПроцFieldSpecified;
            }
            set {
                this.сумФактУплПроцFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДФЛ3ДохОперЦБ {
        
        private ФайлДокументНДФЛ3ДохОперЦБУчетУбыт[] учетУбытField;
        
        private ФайлДокументНДФЛ3ДохОперЦБВидОпер видОперField;
        
        private decimal дохСовОперField;
        
        private decimal расхРеалЦБField;
        
        private bool расхРеалЦБFieldSpecified;
        
        private decimal расхУмДохОперField;
        
        private bool расхУмДохОперFieldSpecified;
        
        private ФайлДокументНДФЛ3ДохОперЦБПризУчетУбыт призУчетУбытField;
        
        private decimal инвВыч2191ОперField;
        
        private bool инвВыч2191ОперFieldSpecified;
        
        private decimal инвВыч2193ОперField;
        
        private bool инвВыч2193ОперFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("УчетУбыт")]
        public ФайлДокументНДФЛ3ДохОперЦБУчетУбыт[] УчетУбыт {
            get {
                return this.учетУбытField;
            }
            set {
                this.учетУбытField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДФЛ3ДохОперЦБВидОпер ВидОпер {
            get {
                return this.видОперField;
            }
            set {
                this.видОперField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДохСовОпер {
            get {
                return this.дохСовОперField;
            }
            set {
                this.дохСовОперField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхРеалЦБ {
            get {
                return this.расхРеалЦБField;
            }
            set {
                this.расхРеалЦБField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхРеалЦБSpecified {
            get {
                return this.расхРеалЦБFieldSpecified;
            }
            set {
                this.расхРеалЦБFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхУмДохОпер {
            get {
                return this.расхУмДохОперField;
            }
            set {
                this.расхУмДохОперField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхУмДохОперSpecified {
            get {
                return this.расхУмДохОперFieldSpecified;
            }
            set {
                this.расхУмДохОперFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДФЛ3ДохОперЦБПризУчетУбыт ПризУчетУбыт {
            get {
                return this.призУчетУбытField;
            }
            set {
                this.призУчетУбытField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ИнвВыч219.1Опер")]
        public decimal ИнвВыч2191Опер {
            get {
                return this.инвВыч2191ОперField;
            }
            set {
                this.инвВыч2191ОперField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИнвВыч2191ОперSpecified {
            get {
                return this.инвВыч2191ОперFieldSpecified;
            }
            set {
                this.инвВыч2191ОперFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ИнвВыч219.3Опер")]
        public decimal ИнвВыч2193Опер {
            get {
                return this.инвВыч2193ОперField;
            }
            set {
                this.инвВыч2193ОперField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИнвВыч2193ОперSpecified {
            get {
                return this.инвВыч2193ОперFieldSpecified;
            }
            set {
                this.инвВыч2193ОперFieldSpecified = value;
            }
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДФЛ3ДохПродОНИ {
        
        private string номКадОтчуждОНИField;
        
        private decimal кадСтоимГодРегField;

        private decimal дохПродЦенаДогField;

        private decimal кадСтоимКоэфField;

        private decimal дохПродНалОблField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКадОтчуждОНИ {
            get {
                return this.номКадОтчуждОНИField;
            }
            set {
                this.номКадОтчуждОНИField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal КадСтоимГодРег {
            get {
                return this.кадСтоимГодРегField;
            }
            set {
                this.кадСтоимГодРегField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДохПродЦенаДог {
            get {
                return this.дохПродЦенаДогField;
            }
            set {
                this.дохПродЦенаДогField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal КадСтоимКоэф {
            get {
                return this.кадСтоимКоэфField;
            }
            set {
                this.кадСтоимКоэфField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДохПродНалОбл {
            get {
                return this.дохПродНалОблField;
            }
            set {
                this.дохПродНалОблField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчПСВВычСведДогНПО {
        
        private ИстЮЛ сведИстField;
        
        private ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчПСВВычСведДогНПОВидДоговор видДоговорField;
        
        private string датаДогНПОField;
        
        private string номДогНПОField;

        public ИстЮЛ СведИст {
            get {
                return this.сведИстField;
            }
            set {
                this.сведИстField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчПСВВычСведДогНПОВидДоговор ВидДоговор {
            get {
                return this.видДоговорField;
            }
            set {
                this.видДоговорField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДогНПО {
            get {
                return this.датаДогНПОField;
            }
            set {
                this.датаДогНПОField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомДогНПО {
            get {
                return this.номДогНПОField;
            }
            set {
                this.номДогНПОField = value;
            }
        }
    }
}

#pragma warning restore 1591
