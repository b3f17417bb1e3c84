using System;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_BUHMP_1_136_00_05_03_01
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ДвижКапПГод {

        private string устКапиталField;

        private string собВыкупАкцField;

        private string добКапиталField;

        private string резКапиталField;

        private string нераспПрибField;

        private string итогField;

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string УстКапитал {
            get {
                return this.устКапиталField;
            }
            set {
                this.устКапиталField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СобВыкупАкц {
            get {
                return this.собВыкупАкцField;
            }
            set {
                this.собВыкупАкцField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string ДобКапитал {
            get {
                return this.добКапиталField;
            }
            set {
                this.добКапиталField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string РезКапитал {
            get {
                return this.резКапиталField;
            }
            set {
                this.резКапиталField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string НераспПриб {
            get {
                return this.нераспПрибField;
            }
            set {
                this.нераспПрибField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string Итог {
            get {
                return this.итогField;
            }
            set {
                this.итогField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true)]
    public class ДвижКапГодТипУвеличКапиталПереоцИмущ {

        private string добКапиталField;

        private string нераспПрибField;

        private string итогField;

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string ДобКапитал {
            get {
                return this.добКапиталField;
            }
            set {
                this.добКапиталField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string НераспПриб {
            get {
                return this.нераспПрибField;
            }
            set {
                this.нераспПрибField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string Итог {
            get {
                return this.итогField;
            }
            set {
                this.итогField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true)]
    public class ДвижКапГодТипУвеличКапиталДохУвелКап {

        private string добКапиталField;

        private string нераспПрибField;

        private string итогField;

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string ДобКапитал {
            get {
                return this.добКапиталField;
            }
            set {
                this.добКапиталField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string НераспПриб {
            get {
                return this.нераспПрибField;
            }
            set {
                this.нераспПрибField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string Итог {
            get {
                return this.итогField;
            }
            set {
                this.итогField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true)]
    public class ДвижКапГодТипУвеличКапиталДопВыпАкций {

        private string устКапиталField;

        private string собВыкупАкцField;

        private string добКапиталField;

        private string итогField;

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string УстКапитал {
            get {
                return this.устКапиталField;
            }
            set {
                this.устКапиталField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СобВыкупАкц {
            get {
                return this.собВыкупАкцField;
            }
            set {
                this.собВыкупАкцField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string ДобКапитал {
            get {
                return this.добКапиталField;
            }
            set {
                this.добКапиталField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string Итог {
            get {
                return this.итогField;
            }
            set {
                this.итогField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true)]
    public class ДвижКапГодТипУвеличКапиталУвеличНомАкц {

        private string устКапиталField;

        private string собВыкупАкцField;

        private string добКапиталField;

        private string нераспПрибField;

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string УстКапитал {
            get {
                return this.устКапиталField;
            }
            set {
                this.устКапиталField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СобВыкупАкц {
            get {
                return this.собВыкупАкцField;
            }
            set {
                this.собВыкупАкцField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string ДобКапитал {
            get {
                return this.добКапиталField;
            }
            set {
                this.добКапиталField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string НераспПриб {
            get {
                return this.нераспПрибField;
            }
            set {
                this.нераспПрибField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true)]
    public class ДвижКапГодТипУменКапитал {

        private ДвижКапПГод уменКапВсField;

        private ДвижКапГодТипУменКапиталУбыток убытокField;

        private ДвижКапГодТипУменКапиталПереоцИмущ переоцИмущField;

        private ДвижКапГодТипУменКапиталРасхУменКап расхУменКапField;

        private ДвижКапГодТипУменКапиталУменНомАкц уменНомАкцField;

        private ДвижКапГодТипУменКапиталУменКолАкций уменКолАкцийField;

        private ДвижКапПГод реорганизацияField;

        private ДвижКапГодТипУменКапиталДивиденды дивидендыField;

        /// <remarks/>
        public ДвижКапПГод УменКапВс {
            get {
                return this.уменКапВсField;
            }
            set {
                this.уменКапВсField = value;
            }
        }

        /// <remarks/>
        public ДвижКапГодТипУменКапиталУбыток Убыток {
            get {
                return this.убытокField;
            }
            set {
                this.убытокField = value;
            }
        }

        /// <remarks/>
        public ДвижКапГодТипУменКапиталПереоцИмущ ПереоцИмущ {
            get {
                return this.переоцИмущField;
            }
            set {
                this.переоцИмущField = value;
            }
        }

        /// <remarks/>
        public ДвижКапГодТипУменКапиталРасхУменКап РасхУменКап {
            get {
                return this.расхУменКапField;
            }
            set {
                this.расхУменКапField = value;
            }
        }

        /// <remarks/>
        public ДвижКапГодТипУменКапиталУменНомАкц УменНомАкц {
            get {
                return this.уменНомАкцField;
            }
            set {
                this.уменНомАкцField = value;
            }
        }

        /// <remarks/>
        public ДвижКапГодТипУменКапиталУменКолАкций УменКолАкций {
            get {
                return this.уменКолАкцийField;
            }
            set {
                this.уменКолАкцийField = value;
            }
        }

        /// <remarks/>
        public ДвижКапПГод Реорганизация {
            get {
                return this.реорганизацияField;
            }
            set {
                this.реорганизацияField = value;
            }
        }

        /// <remarks/>
        public ДвижКапГодТипУменКапиталДивиденды Дивиденды {
            get {
                return this.дивидендыField;
            }
            set {
                this.дивидендыField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true)]
    public class ДвижКапГодТипУменКапиталПереоцИмущ {

        private string добКапиталField;

        private string нераспПрибField;

        private string итогField;

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string ДобКапитал {
            get {
                return this.добКапиталField;
            }
            set {
                this.добКапиталField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string НераспПриб {
            get {
                return this.нераспПрибField;
            }
            set {
                this.нераспПрибField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string Итог {
            get {
                return this.итогField;
            }
            set {
                this.итогField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true)]
    public class ДвижКапГодТипУменКапиталРасхУменКап {

        private string добКапиталField;

        private string нераспПрибField;

        private string итогField;

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string ДобКапитал {
            get {
                return this.добКапиталField;
            }
            set {
                this.добКапиталField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string НераспПриб {
            get {
                return this.нераспПрибField;
            }
            set {
                this.нераспПрибField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string Итог {
            get {
                return this.итогField;
            }
            set {
                this.итогField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true)]
    public class ДвижКапГодТипУменКапиталУменНомАкц {

        private string устКапиталField;

        private string собВыкупАкцField;

        private string добКапиталField;

        private string нераспПрибField;

        private string итогField;

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string УстКапитал {
            get {
                return this.устКапиталField;
            }
            set {
                this.устКапиталField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СобВыкупАкц {
            get {
                return this.собВыкупАкцField;
            }
            set {
                this.собВыкупАкцField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string ДобКапитал {
            get {
                return this.добКапиталField;
            }
            set {
                this.добКапиталField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string НераспПриб {
            get {
                return this.нераспПрибField;
            }
            set {
                this.нераспПрибField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string Итог {
            get {
                return this.итогField;
            }
            set {
                this.итогField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true)]
    public class ДвижКапГодТипУменКапиталУменКолАкций {

        private string устКапиталField;

        private string собВыкупАкцField;

        private string добКапиталField;

        private string нераспПрибField;

        private string итогField;

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string УстКапитал {
            get {
                return this.устКапиталField;
            }
            set {
                this.устКапиталField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СобВыкупАкц {
            get {
                return this.собВыкупАкцField;
            }
            set {
                this.собВыкупАкцField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string ДобКапитал {
            get {
                return this.добКапиталField;
            }
            set {
                this.добКапиталField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string НераспПриб {
            get {
                return this.нераспПрибField;
            }
            set {
                this.нераспПрибField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string Итог {
            get {
                return this.итогField;
            }
            set {
                this.итогField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true)]
    public class ДвижКапГодТипИзмДобавКап {

        private string добКапиталField;

        private string резКапиталField;

        private string нераспПрибField;

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string ДобКапитал {
            get {
                return this.добКапиталField;
            }
            set {
                this.добКапиталField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string РезКапитал {
            get {
                return this.резКапиталField;
            }
            set {
                this.резКапиталField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string НераспПриб {
            get {
                return this.нераспПрибField;
            }
            set {
                this.нераспПрибField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ОПКодТип {

        private string поясненияField;

        private string кодСтрокField;

        private string сумОтчField;

        private string сумПрдщField;

        /// <remarks/>
        [XmlAttributeAttribute]
        public string Пояснения {
            get {
                return this.поясненияField;
            }
            set {
                this.поясненияField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute]
        public string КодСтрок {
            get {
                return this.кодСтрокField;
            }
            set {
                this.кодСтрокField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СумОтч {
            get {
                return this.сумОтчField;
            }
            set {
                this.сумОтчField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СумПрдщ {
            get {
                return this.сумПрдщField;
            }
            set {
                this.сумПрдщField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ОППКодТип {

        private string поясненияField;

        private string кодСтрокField;

        private string сум3112ОтчField;

        private string сум3112ПрдщField;

        private string сум3112ПрдшвField;

        /// <remarks/>
        [XmlAttributeAttribute]
        public string Пояснения {
            get {
                return this.поясненияField;
            }
            set {
                this.поясненияField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute]
        public string КодСтрок {
            get {
                return this.кодСтрокField;
            }
            set {
                this.кодСтрокField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute("Сум31.12Отч", DataType="integer")]
        public string Сум3112Отч {
            get {
                return this.сум3112ОтчField;
            }
            set {
                this.сум3112ОтчField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute("Сум31.12Прдщ", DataType="integer")]
        public string Сум3112Прдщ {
            get {
                return this.сум3112ПрдщField;
            }
            set {
                this.сум3112ПрдщField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute("Сум31.12Прдшв", DataType="integer")]
        public string Сум3112Прдшв {
            get {
                return this.сум3112ПрдшвField;
            }
            set {
                this.сум3112ПрдшвField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФИОТип {

        private string фамилияField;

        private string имяField;

        private string отчествоField;

        /// <remarks/>
        [XmlAttributeAttribute]
        public string Фамилия {
            get {
                return this.фамилияField;
            }
            set {
                this.фамилияField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute]
        public string Имя {
            get {
                return this.имяField;
            }
            set {
                this.имяField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute]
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true)]
    public class ФайлДокументБалансАктив {

        private ОППКодТип матВОбАктField;

        private ОППКодТип неМатВОбАктField;

        private ОППКодТип запасыField;

        private ОППКодТип денежнСрField;

        private ОППКодТип финОбАктField;

        private string поясненияField;

        private string кодСтрокField;

        private string сумОтчField;

        private string сумПрдщField;

        private string сумПрдшвField;

        /// <remarks/>
        public ОППКодТип МатВОбАкт {
            get {
                return this.матВОбАктField;
            }
            set {
                this.матВОбАктField = value;
            }
        }

        /// <remarks/>
        public ОППКодТип НеМатВОбАкт {
            get {
                return this.неМатВОбАктField;
            }
            set {
                this.неМатВОбАктField = value;
            }
        }

        /// <remarks/>
        public ОППКодТип Запасы {
            get {
                return this.запасыField;
            }
            set {
                this.запасыField = value;
            }
        }

        /// <remarks/>
        public ОППКодТип ДенежнСр {
            get {
                return this.денежнСрField;
            }
            set {
                this.денежнСрField = value;
            }
        }

        /// <remarks/>
        public ОППКодТип ФинОбАкт {
            get {
                return this.финОбАктField;
            }
            set {
                this.финОбАктField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute]
        public string Пояснения {
            get {
                return this.поясненияField;
            }
            set {
                this.поясненияField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute]
        public string КодСтрок {
            get {
                return this.кодСтрокField;
            }
            set {
                this.кодСтрокField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СумОтч {
            get {
                return this.сумОтчField;
            }
            set {
                this.сумОтчField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СумПрдщ {
            get {
                return this.сумПрдщField;
            }
            set {
                this.сумПрдщField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СумПрдшв {
            get {
                return this.сумПрдшвField;
            }
            set {
                this.сумПрдшвField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true)]
    public class ФайлДокументБалансПассив {

        private ОППКодТип капРезField;

        private ОППКодТип долгосрЗаемСрField;

        private ОППКодТип долгосрОбязДрField;

        private ОППКодТип краткосрОбязField;

        private ОППКодТип кредитЗадолжField;

        private ОППКодТип краткосрОбязДрField;

        private string поясненияField;

        private string кодСтрокField;

        private string сумОтчField;

        private string сумПрдщField;

        private string сумПрдшвField;

        /// <remarks/>
        public ОППКодТип КапРез {
            get {
                return this.капРезField;
            }
            set {
                this.капРезField = value;
            }
        }

        /// <remarks/>
        public ОППКодТип ДолгосрЗаемСр {
            get {
                return this.долгосрЗаемСрField;
            }
            set {
                this.долгосрЗаемСрField = value;
            }
        }

        /// <remarks/>
        public ОППКодТип ДолгосрОбязДр {
            get {
                return this.долгосрОбязДрField;
            }
            set {
                this.долгосрОбязДрField = value;
            }
        }

        /// <remarks/>
        public ОППКодТип КраткосрОбяз {
            get {
                return this.краткосрОбязField;
            }
            set {
                this.краткосрОбязField = value;
            }
        }

        /// <remarks/>
        public ОППКодТип КредитЗадолж {
            get {
                return this.кредитЗадолжField;
            }
            set {
                this.кредитЗадолжField = value;
            }
        }

        /// <remarks/>
        public ОППКодТип КраткосрОбязДр {
            get {
                return this.краткосрОбязДрField;
            }
            set {
                this.краткосрОбязДрField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute]
        public string Пояснения {
            get {
                return this.поясненияField;
            }
            set {
                this.поясненияField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute]
        public string КодСтрок {
            get {
                return this.кодСтрокField;
            }
            set {
                this.кодСтрокField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СумОтч {
            get {
                return this.сумОтчField;
            }
            set {
                this.сумОтчField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СумПрдщ {
            get {
                return this.сумПрдщField;
            }
            set {
                this.сумПрдщField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СумПрдшв {
            get {
                return this.сумПрдшвField;
            }
            set {
                this.сумПрдшвField = value;
            }
        }
    }
}
