using System;
using System.Xml.Serialization;

[Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/DatesValidity.xsd")]
public class PeriodsPeriodDate {
    
    private int monthField;
    
    private bool monthFieldSpecified;
    
    private int dayField;
    
    private bool dayFieldSpecified;
    
    [XmlAttributeAttribute()]
    public int Month {
        get {
            return this.monthField;
        }
        set {
            this.monthField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool MonthSpecified {
        get {
            return this.monthFieldSpecified;
        }
        set {
            this.monthFieldSpecified = value;
        }
    }
    
    [XmlAttributeAttribute()]
    public int Day {
        get {
            return this.dayField;
        }
        set {
            this.dayField = value;
        }
    }
    
    [XmlIgnoreAttribute()]
    public bool DaySpecified {
        get {
            return this.dayFieldSpecified;
        }
        set {
            this.dayFieldSpecified = value;
        }
    }
}

namespace LANBEREL.Tax.FormInfrastructure.XmlObjectRepresentation.RO_R24001_1_715_01_05_02_01 {

    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокумент {
        
        private ФайлДокументСвИП свИПField;
        
        private ФайлДокументПричПред причПредField;
        
        private ФайлДокументЭлАдр элАдрField;
        
        private ФайлДокументСвФЛ свФЛField;
        
        private УдЛичнФЛТип удЛичнФЛField;
        
        private АдрФИАСТип адрМЖРФField;
        
        private ПравЖитРФТип правЖитРФField;
        
        private ФайлДокументКодОКВЭД кодОКВЭДField;
        
        private string emailField;
        
        private string тлфField;
        
        private ФайлДокументВидВыдач видВыдачField;
        
        private bool видВыдачFieldSpecified;
        
        private ПодписТип подписField;
        
        private ФайлДокументКНД кНДField;
        
        private ФайлДокументКодСФРД кодСФРДField;
        
        private string датаДокField;
        
        public ФайлДокументСвИП СвИП {
            get {
                return this.свИПField;
            }
            set {
                this.свИПField = value;
            }
        }
        
        public ФайлДокументПричПред ПричПред {
            get {
                return this.причПредField;
            }
            set {
                this.причПредField = value;
            }
        }
        
        public ФайлДокументЭлАдр ЭлАдр {
            get {
                return this.элАдрField;
            }
            set {
                this.элАдрField = value;
            }
        }
        
        public ФайлДокументСвФЛ СвФЛ {
            get {
                return this.свФЛField;
            }
            set {
                this.свФЛField = value;
            }
        }
        
        public УдЛичнФЛТип УдЛичнФЛ {
            get {
                return this.удЛичнФЛField;
            }
            set {
                this.удЛичнФЛField = value;
            }
        }
        
        public АдрФИАСТип АдрМЖРФ {
            get {
                return this.адрМЖРФField;
            }
            set {
                this.адрМЖРФField = value;
            }
        }
        
        public ПравЖитРФТип ПравЖитРФ {
            get {
                return this.правЖитРФField;
            }
            set {
                this.правЖитРФField = value;
            }
        }
        
        public ФайлДокументКодОКВЭД КодОКВЭД {
            get {
                return this.кодОКВЭДField;
            }
            set {
                this.кодОКВЭДField = value;
            }
        }

        [XmlElementAttribute("E-mail")]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }

        public string Тлф {
            get {
                return this.тлфField;
            }
            set {
                this.тлфField = value;
            }
        }
        
        public ФайлДокументВидВыдач ВидВыдач {
            get {
                return this.видВыдачField;
            }
            set {
                this.видВыдачField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ВидВыдачSpecified {
            get {
                return this.видВыдачFieldSpecified;
            }
            set {
                this.видВыдачFieldSpecified = value;
            }
        }
        
        public ПодписТип Подпис {
            get {
                return this.подписField;
            }
            set {
                this.подписField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public ФайлДокументКНД КНД {
            get {
                return this.кНДField;
            }
            set {
                this.кНДField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public ФайлДокументКодСФРД КодСФРД {
            get {
                return this.кодСФРДField;
            }
            set {
                this.кодСФРДField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string ДатаДок {
            get {
                return this.датаДокField;
            }
            set {
                this.датаДокField = value;
            }
        }
    }

    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументСвФЛ {
        
        private ФИОПрТип фИОField;
        
        private ФИОПрТип фИОИнField;
        
        private СведРождТип свРождField;
        
        private ГражданТип свГраждField;
        
        private ФайлДокументСвФЛПол полField;
        
        private bool полFieldSpecified;
        
        public ФИОПрТип ФИО {
            get {
                return this.фИОField;
            }
            set {
                this.фИОField = value;
            }
        }
        
        public ФИОПрТип ФИОИн {
            get {
                return this.фИОИнField;
            }
            set {
                this.фИОИнField = value;
            }
        }
        
        public СведРождТип СвРожд {
            get {
                return this.свРождField;
            }
            set {
                this.свРождField = value;
            }
        }
        
        public ГражданТип СвГражд {
            get {
                return this.свГраждField;
            }
            set {
                this.свГраждField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public ФайлДокументСвФЛПол Пол {
            get {
                return this.полField;
            }
            set {
                this.полField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ПолSpecified {
            get {
                return this.полFieldSpecified;
            }
            set {
                this.полFieldSpecified = value;
            }
        }
    }

    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФИОПрТип {
        
        private object itemField;
        
        private object item1Field;
        
        private object item2Field;
        
        [XmlElementAttribute("ПрФамилия", typeof(ФИОПрТипПрФамилия))]
        [XmlElementAttribute("Фамилия", typeof(string))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [XmlElementAttribute("Имя", typeof(string))]
        [XmlElementAttribute("ПрИмя", typeof(ФИОПрТипПрИмя))]
        public object Item1 {
            get {
                return this.item1Field;
            }
            set {
                this.item1Field = value;
            }
        }
        
        [XmlElementAttribute("Отчество", typeof(string))]
        [XmlElementAttribute("ПрОтчество", typeof(ФИОПрТипПрОтчество))]
        public object Item2 {
            get {
                return this.item2Field;
            }
            set {
                this.item2Field = value;
            }
        }
    }

    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФИОТип {
        
        private string фамилияField;
        
        private string имяField;
        
        private string отчествоField;
        
        [XmlAttributeAttribute()]
        public string Фамилия {
            get {
                return this.фамилияField;
            }
            set {
                this.фамилияField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Имя {
            get {
                return this.имяField;
            }
            set {
                this.имяField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Отчество {
            get {
                return this.отчествоField;
            }
            set {
                this.отчествоField = value;
            }
        }
    }

    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ПодписТип {
        
        private ФИОТип фИОНотариусField;
        
        private ФИОТип фИОВрИОField;
        
        private ФИОТип фИОДолЛицField;
        
        private ПодписТипСвНотБланк свНотБланкField;
        
        private ПодписТипВидПодпис видПодписField;
        
        private string иННФЛField;
        
        private string датаЗаверField;
        
        private string регНомерField;
        
        public ФИОТип ФИОНотариус {
            get {
                return this.фИОНотариусField;
            }
            set {
                this.фИОНотариусField = value;
            }
        }
        
        public ФИОТип ФИОВрИО {
            get {
                return this.фИОВрИОField;
            }
            set {
                this.фИОВрИОField = value;
            }
        }
        
        public ФИОТип ФИОДолЛиц {
            get {
                return this.фИОДолЛицField;
            }
            set {
                this.фИОДолЛицField = value;
            }
        }
        
        public ПодписТипСвНотБланк СвНотБланк {
            get {
                return this.свНотБланкField;
            }
            set {
                this.свНотБланкField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public ПодписТипВидПодпис ВидПодпис {
            get {
                return this.видПодписField;
            }
            set {
                this.видПодписField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string ИННФЛ {
            get {
                return this.иННФЛField;
            }
            set {
                this.иННФЛField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string ДатаЗавер {
            get {
                return this.датаЗаверField;
            }
            set {
                this.датаЗаверField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string РегНомер {
            get {
                return this.регНомерField;
            }
            set {
                this.регНомерField = value;
            }
        }
    }

    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class СвОКВЭДИТип {
        
        private string[] допОКВЭДField;
        
        private string оснОКВЭДField;
        
        [XmlElementAttribute("ДопОКВЭД")]
        public string[] ДопОКВЭД {
            get {
                return this.допОКВЭДField;
            }
            set {
                this.допОКВЭДField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string ОснОКВЭД {
            get {
                return this.оснОКВЭДField;
            }
            set {
                this.оснОКВЭДField = value;
            }
        }
    }

    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class СвОКВЭДВТип {
        
        private string[] допОКВЭДField;
        
        private string оснОКВЭДField;
        
        [XmlElementAttribute("ДопОКВЭД")]
        public string[] ДопОКВЭД {
            get {
                return this.допОКВЭДField;
            }
            set {
                this.допОКВЭДField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string ОснОКВЭД {
            get {
                return this.оснОКВЭДField;
            }
            set {
                this.оснОКВЭДField = value;
            }
        }
    }

    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ПравЖитРФТип {
        
        private ПравЖитРФТипКодВидДок кодВидДокField;
        
        private string номДокField;
        
        private string датаДокField;
        
        private string выдДокField;
        
        private ПравЖитРФТипПрСрокДейств прСрокДействField;
        
        private string срокДействField;
        
        [XmlAttributeAttribute()]
        public ПравЖитРФТипКодВидДок КодВидДок {
            get {
                return this.кодВидДокField;
            }
            set {
                this.кодВидДокField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string НомДок {
            get {
                return this.номДокField;
            }
            set {
                this.номДокField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string ДатаДок {
            get {
                return this.датаДокField;
            }
            set {
                this.датаДокField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string ВыдДок {
            get {
                return this.выдДокField;
            }
            set {
                this.выдДокField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public ПравЖитРФТипПрСрокДейств ПрСрокДейств {
            get {
                return this.прСрокДействField;
            }
            set {
                this.прСрокДействField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string СрокДейств {
            get {
                return this.срокДействField;
            }
            set {
                this.срокДействField = value;
            }
        }
    }

    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class НомерТип {
        
        private string типField;
        
        private string номерField;
        
        [XmlAttributeAttribute()]
        public string Тип {
            get {
                return this.типField;
            }
            set {
                this.типField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Номер {
            get {
                return this.номерField;
            }
            set {
                this.номерField = value;
            }
        }
    }

    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипНаимТип {
        
        private string типField;
        
        private string наимField;
        
        [XmlAttributeAttribute()]
        public string Тип {
            get {
                return this.типField;
            }
            set {
                this.типField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Наим {
            get {
                return this.наимField;
            }
            set {
                this.наимField = value;
            }
        }
    }

    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ВидНаимТип {
        
        private string видField;
        
        private string наимField;
        
        [XmlAttributeAttribute()]
        public string Вид {
            get {
                return this.видField;
            }
            set {
                this.видField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Наим {
            get {
                return this.наимField;
            }
            set {
                this.наимField = value;
            }
        }
    }

    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ВидНаимКодТип {
        
        private string видКодField;
        
        private string наимField;
        
        [XmlAttributeAttribute()]
        public string ВидКод {
            get {
                return this.видКодField;
            }
            set {
                this.видКодField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Наим {
            get {
                return this.наимField;
            }
            set {
                this.наимField = value;
            }
        }
    }

    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class АдрФИАСТип {
        
        private string регионField;
        
        private ВидНаимКодТип муниципРайонField;
        
        private ВидНаимКодТип городСелПоселенField;
        
        private ВидНаимТип населенПунктField;
        
        private ТипНаимТип элПланСтруктурField;
        
        private ТипНаимТип элУлДорСетиField;
        
        private НомерТип[] зданиеField;
        
        private НомерТип помещЗданияField;
        
        private НомерТип помещКвартирыField;
        
        private string идНомField;
        
        public string Регион {
            get {
                return this.регионField;
            }
            set {
                this.регионField = value;
            }
        }
        
        public ВидНаимКодТип МуниципРайон {
            get {
                return this.муниципРайонField;
            }
            set {
                this.муниципРайонField = value;
            }
        }
        
        public ВидНаимКодТип ГородСелПоселен {
            get {
                return this.городСелПоселенField;
            }
            set {
                this.городСелПоселенField = value;
            }
        }
        
        public ВидНаимТип НаселенПункт {
            get {
                return this.населенПунктField;
            }
            set {
                this.населенПунктField = value;
            }
        }
        
        public ТипНаимТип ЭлПланСтруктур {
            get {
                return this.элПланСтруктурField;
            }
            set {
                this.элПланСтруктурField = value;
            }
        }
        
        public ТипНаимТип ЭлУлДорСети {
            get {
                return this.элУлДорСетиField;
            }
            set {
                this.элУлДорСетиField = value;
            }
        }
        
        [XmlElementAttribute("Здание")]
        public НомерТип[] Здание {
            get {
                return this.зданиеField;
            }
            set {
                this.зданиеField = value;
            }
        }
        
        public НомерТип ПомещЗдания {
            get {
                return this.помещЗданияField;
            }
            set {
                this.помещЗданияField = value;
            }
        }
        
        public НомерТип ПомещКвартиры {
            get {
                return this.помещКвартирыField;
            }
            set {
                this.помещКвартирыField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string ИдНом {
            get {
                return this.идНомField;
            }
            set {
                this.идНомField = value;
            }
        }
    }

    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class УдЛичнФЛТип {
        
        private string кодВидДокField;
        
        private string серНомДокField;
        
        private string датаДокField;
        
        private string выдДокField;
        
        private string кодВыдДокField;
        
        [XmlAttributeAttribute()]
        public string КодВидДок {
            get {
                return this.кодВидДокField;
            }
            set {
                this.кодВидДокField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string СерНомДок {
            get {
                return this.серНомДокField;
            }
            set {
                this.серНомДокField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string ДатаДок {
            get {
                return this.датаДокField;
            }
            set {
                this.датаДокField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string ВыдДок {
            get {
                return this.выдДокField;
            }
            set {
                this.выдДокField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string КодВыдДок {
            get {
                return this.кодВыдДокField;
            }
            set {
                this.кодВыдДокField = value;
            }
        }
    }

    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ГражданТип {
        
        private ГражданТипКодГражд кодГраждField;
        
        private string оКСМField;
        
        [XmlAttributeAttribute()]
        public ГражданТипКодГражд КодГражд {
            get {
                return this.кодГраждField;
            }
            set {
                this.кодГраждField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string ОКСМ {
            get {
                return this.оКСМField;
            }
            set {
                this.оКСМField = value;
            }
        }
    }

    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class СведРождТип {
        
        private string датаРождField;
        
        private string местоРождField;
        
        [XmlAttributeAttribute()]
        public string ДатаРожд {
            get {
                return this.датаРождField;
            }
            set {
                this.датаРождField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string МестоРожд {
            get {
                return this.местоРождField;
            }
            set {
                this.местоРождField = value;
            }
        }
    }
}
