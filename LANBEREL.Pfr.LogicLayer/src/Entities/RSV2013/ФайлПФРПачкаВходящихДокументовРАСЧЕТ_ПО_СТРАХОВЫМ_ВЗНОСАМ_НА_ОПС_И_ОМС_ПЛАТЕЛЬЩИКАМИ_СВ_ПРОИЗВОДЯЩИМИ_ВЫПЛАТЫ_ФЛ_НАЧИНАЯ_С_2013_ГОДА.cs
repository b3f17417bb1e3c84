using System;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.Pfr.LogicLayer.Entities.RSV;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2013
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    public class ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_СВ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_НАЧИНАЯ_С_2013_ГОДА
    {

        private ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_СВ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_НАЧИНАЯ_С_2013_ГОДАНомерВпачке номерВпачкеField;

        private string регистрационныйНомерПФРField;

        private string номерКорректировкиField;

        private string кодОтчетногоПериодаField;

        private string календарныйГодField;

        private ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_СВ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_НАЧИНАЯ_С_2013_ГОДАПрекращениеДеятельности прекращениеДеятельностиField;

        private bool прекращениеДеятельностиFieldSpecified;

        private string наименованиеОрганизацииField;

        private ТипФИО фИОфизическогоЛицаField;

        private string иННField;

        private string кППField;

        private string оГРНField;

        private string оГРНИПField;

        private string кодПоОКАТОField;

        private string кодПоОКВЭДField;

        private string телефонField;

        private ТипАдресОбщий адресРегистрацииField;

        private ulong количествоЗЛField;

        private ulong среднесписочнаяЧисленностьField;

        private string количествоСтраницField;

        private string количествоЛистовПриложенияField;

        private ТипРасчетПоНачисленнымИуплаченнымСтраховымВзносам2013 раздел1РасчетПоНачисленнымУплаченнымField;

        private ТипРаздел2РасчетПоТарифуДопТарифу2013[] раздел2РасчетПоТарифуДопТарифуField;

        private ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2013 раздел3РасчетНаПравоПримененияПониженногоТарифаField;

        private ТипРаздел4СуммыДоначисленныхСтраховыхВзносов2013 раздел4СуммыДоначисленныхСтраховыхВзносовField;

        private ТипРаздел5СведенияОВыплатахВпользуОбучающихся раздел5СведенияОВыплатахВпользуОбучающихсяField;

        private ТипЛицоПодтверждающееСведения лицоПодтверждающееСведенияField;

        private ТипФИО фИОлицаПодтверждающегоСведенияField;

        private string наименованиеОрганизацииПредставителяField;

        private ТипУдостоверяющийДокумент документПодтверждающийПолномочияПредставителяField;

        private string датаЗаполненияField;

        public ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_СВ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_НАЧИНАЯ_С_2013_ГОДАНомерВпачке НомерВпачке
        {
            get { return номерВпачкеField; }
            set { номерВпачкеField = value; }
        }

        /// <remarks/>
        public string РегистрационныйНомерПФР
        {
            get { return регистрационныйНомерПФРField; }
            set { регистрационныйНомерПФРField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string НомерКорректировки
        {
            get { return номерКорректировкиField; }
            set { номерКорректировкиField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string КодОтчетногоПериода
        {
            get { return кодОтчетногоПериодаField; }
            set { кодОтчетногоПериодаField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "gYear")]
        public string КалендарныйГод
        {
            get { return календарныйГодField; }
            set { календарныйГодField = value; }
        }

        /// <remarks/>
        public ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_СВ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_НАЧИНАЯ_С_2013_ГОДАПрекращениеДеятельности ПрекращениеДеятельности
        {
            get { return прекращениеДеятельностиField; }
            set { прекращениеДеятельностиField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПрекращениеДеятельностиSpecified
        {
            get { return прекращениеДеятельностиFieldSpecified; }
            set { прекращениеДеятельностиFieldSpecified = value; }
        }

        /// <remarks/>
        public string НаименованиеОрганизации
        {
            get { return наименованиеОрганизацииField; }
            set { наименованиеОрганизацииField = value; }
        }

        /// <remarks/>
        public ТипФИО ФИОфизическогоЛица
        {
            get { return фИОфизическогоЛицаField; }
            set { фИОфизическогоЛицаField = value; }
        }

        /// <remarks/>
        public string ИНН
        {
            get { return иННField; }
            set { иННField = value; }
        }

        /// <remarks/>
        public string КПП
        {
            get { return кППField; }
            set { кППField = value; }
        }

        /// <remarks/>
        public string ОГРН
        {
            get { return оГРНField; }
            set { оГРНField = value; }
        }

        /// <remarks/>
        public string ОГРНИП
        {
            get { return оГРНИПField; }
            set { оГРНИПField = value; }
        }

        /// <remarks/>
        public string КодПоОКАТО
        {
            get { return кодПоОКАТОField; }
            set { кодПоОКАТОField = value; }
        }

        /// <remarks/>
        public string КодПоОКВЭД
        {
            get { return кодПоОКВЭДField; }
            set { кодПоОКВЭДField = value; }
        }

        /// <remarks/>
        public string Телефон
        {
            get { return телефонField; }
            set { телефонField = value; }
        }

        /// <remarks/>
        public ТипАдресОбщий АдресРегистрации
        {
            get { return адресРегистрацииField; }
            set { адресРегистрацииField = value; }
        }

        /// <remarks/>
        public ulong КоличествоЗЛ
        {
            get { return количествоЗЛField; }
            set { количествоЗЛField = value; }
        }

        /// <remarks/>
        public ulong СреднесписочнаяЧисленность
        {
            get { return среднесписочнаяЧисленностьField; }
            set { среднесписочнаяЧисленностьField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string КоличествоСтраниц
        {
            get { return количествоСтраницField; }
            set { количествоСтраницField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string КоличествоЛистовПриложения
        {
            get { return количествоЛистовПриложенияField; }
            set { количествоЛистовПриложенияField = value; }
        }

        /// <remarks/>
        public ТипРасчетПоНачисленнымИуплаченнымСтраховымВзносам2013 Раздел1РасчетПоНачисленнымУплаченным
        {
            get { return раздел1РасчетПоНачисленнымУплаченнымField; }
            set { раздел1РасчетПоНачисленнымУплаченнымField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Раздел2РасчетПоТарифуДопТарифу")]
        public ТипРаздел2РасчетПоТарифуДопТарифу2013[] Раздел2РасчетПоТарифуДопТарифу
        {
            get { return раздел2РасчетПоТарифуДопТарифуField; }
            set { раздел2РасчетПоТарифуДопТарифуField = value; }
        }

        /// <remarks/>
        public ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2013 Раздел3РасчетНаПравоПримененияПониженногоТарифа
        {
            get { return раздел3РасчетНаПравоПримененияПониженногоТарифаField; }
            set { раздел3РасчетНаПравоПримененияПониженногоТарифаField = value; }
        }

        /// <remarks/>
        public ТипРаздел4СуммыДоначисленныхСтраховыхВзносов2013 Раздел4СуммыДоначисленныхСтраховыхВзносов
        {
            get { return раздел4СуммыДоначисленныхСтраховыхВзносовField; }
            set { раздел4СуммыДоначисленныхСтраховыхВзносовField = value; }
        }

        /// <remarks/>
        public ТипРаздел5СведенияОВыплатахВпользуОбучающихся Раздел5СведенияОВыплатахВпользуОбучающихся
        {
            get { return раздел5СведенияОВыплатахВпользуОбучающихсяField; }
            set { раздел5СведенияОВыплатахВпользуОбучающихсяField = value; }
        }

        /// <remarks/>
        public ТипЛицоПодтверждающееСведения ЛицоПодтверждающееСведения
        {
            get { return лицоПодтверждающееСведенияField; }
            set { лицоПодтверждающееСведенияField = value; }
        }

        /// <remarks/>
        public ТипФИО ФИОлицаПодтверждающегоСведения
        {
            get { return фИОлицаПодтверждающегоСведенияField; }
            set { фИОлицаПодтверждающегоСведенияField = value; }
        }

        /// <remarks/>
        public string НаименованиеОрганизацииПредставителя
        {
            get { return наименованиеОрганизацииПредставителяField; }
            set { наименованиеОрганизацииПредставителяField = value; }
        }

        /// <remarks/>
        public ТипУдостоверяющийДокумент ДокументПодтверждающийПолномочияПредставителя
        {
            get { return документПодтверждающийПолномочияПредставителяField; }
            set { документПодтверждающийПолномочияПредставителяField = value; }
        }

        /// <remarks/>
        public string ДатаЗаполнения
        {
            get { return датаЗаполненияField; }
            set { датаЗаполненияField = value; }
        }
    }

    public class Раздел2Тип
    {
        private ТипРаздел2РасчетПоТарифуДопТарифу2013 _раздел2РасчетПоТарифуДопТарифу;
        public Раздел2Тип()
        {

        }
        public Раздел2Тип(ТипРаздел2РасчетПоТарифуДопТарифу2013 раздел2РасчетПоТарифуДопТарифу)
        {
            this._раздел2РасчетПоТарифуДопТарифу = раздел2РасчетПоТарифуДопТарифу;
        }
        public Подраздел1Тип[] Подраздел1
        {
            get
            {
                return _раздел2РасчетПоТарифуДопТарифу.Раздел2_1_РасчетСВпоТарифу.With(n3 => n3.Select(x => new Подраздел1Тип(x)).ToArray());
            }
        }
        public class Подраздел1Тип
        {
            private ТипРасчетСтраховыхВзносовПоУстановленномуТарифу2013 _расчетСтраховыхВзносовПоУстановленномуТарифу2013;

            public Подраздел1Тип(ТипРасчетСтраховыхВзносовПоУстановленномуТарифу2013 расчетСтраховыхВзносовПоУстановленномуТарифу2013)
            {
                _расчетСтраховыхВзносовПоУстановленномуТарифу2013 = расчетСтраховыхВзносовПоУстановленномуТарифу2013;
            }
            public Строка201Тип Строка201
            {
                get
                {
                    return _расчетСтраховыхВзносовПоУстановленномуТарифу2013.With(n1 => n1.НаОбязательноеПенсионноеСтрахование.With(n2 => n2.ВыплатыИвознаграждения_1966старше.With(n3 => n3.РасчетСумм.With(x => new Строка201Тип(x)))));
                }
            }
            public Строка202Тип Строка202
            {
                get
                {
                    return _расчетСтраховыхВзносовПоУстановленномуТарифу2013.With(n1 => n1.НаОбязательноеПенсионноеСтрахование.With(n2 => n2.ВыплатыИвознаграждения_1967моложе.With(n3 => n3.РасчетСумм.With(x => new Строка202Тип(x)))));
                }
            }
            public Строка203Тип Строка203
            {
                get
                {
                    return _расчетСтраховыхВзносовПоУстановленномуТарифу2013.With(n1 => n1.НаОбязательноеПенсионноеСтрахование.With(n2 => n2.ВыплатыИвознаграждения_ВременноИГ.With(n3 => n3.РасчетСумм.With(x => new Строка203Тип(x)))));
                }
            }
            public class Строка201Тип
            {
                private ТипРасчетСумм _расчетСумм;

                public Строка201Тип(ТипРасчетСумм расчетСумм)
                {
                    _расчетСумм = расчетСумм;
                }
                public double Графа3
                {
                    get
                    {
                        return Convert.ToDouble(_расчетСумм.СуммаВсегоСначалаРасчетногоПериода);
                    }

                }
            }

            public class Строка202Тип
            {
                private ТипРасчетСумм _расчетСумм;

                public Строка202Тип(ТипРасчетСумм расчетСумм)
                {
                    _расчетСумм = расчетСумм;
                }
                public double Графа3
                {
                    get
                    {
                        return Convert.ToDouble(_расчетСумм.СуммаВсегоСначалаРасчетногоПериода);
                    }

                }
            }

            public class Строка203Тип
            {
                private ТипРасчетСумм _расчетСумм;

                public Строка203Тип(ТипРасчетСумм расчетСумм)
                {
                    _расчетСумм = расчетСумм;
                }
                public double Графа3
                {
                    get
                    {
                        return Convert.ToDouble(_расчетСумм.СуммаВсегоСначалаРасчетногоПериода);
                    }

                }
            }
        }
    }
}
