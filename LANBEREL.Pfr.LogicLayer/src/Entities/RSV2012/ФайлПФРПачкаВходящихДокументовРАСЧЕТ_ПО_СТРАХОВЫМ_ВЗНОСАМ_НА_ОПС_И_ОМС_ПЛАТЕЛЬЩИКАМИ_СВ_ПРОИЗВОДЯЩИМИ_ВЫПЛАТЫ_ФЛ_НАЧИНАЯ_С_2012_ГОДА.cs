using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2012
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_СВ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_НАЧИНАЯ_С_2012_ГОДА
    {
        private ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_СВ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_НАЧИНАЯ_С_2012_ГОДАНомерВпачке номерВпачкеField;

        private string регистрационныйНомерПФРField;

        private string номерКорректировкиField;

        private string кодОтчетногоПериодаField;

        private string календарныйГодField;

        private ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_СВ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_НАЧИНАЯ_С_2012_ГОДАПрекращениеДеятельности прекращениеДеятельностиField;

        private bool прекращениеДеятельностиFieldSpecified;

        private string наименованиеОрганизацииField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипФИО фИОфизическогоЛицаField;

        private string иННField;

        private string кППField;

        private string оГРНField;

        private string оГРНИПField;

        private string кодПоОКАТОField;

        private string кодПоОКВЭДField;

        private string телефонField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипАдресОбщий адресРегистрацииField;

        private ulong количествоЗЛField;

        private ulong среднесписочнаяЧисленностьField;

        private string количествоСтраницField;

        private string количествоЛистовПриложенияField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРасчетПоНачисленнымИуплаченнымСтраховымВзносам2012 раздел1РасчетПоНачисленнымУплаченнымField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРасчетСтраховыхВзносовПоУстановленномуТарифу2012[] раздел2РасчетПоТарифуField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа раздел3РасчетНаПравоПримененияПониженногоТарифаField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРаздел4СуммыДоначисленныхСтраховыхВзносов раздел4СуммыДоначисленныхСтраховыхВзносовField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРаздел5СведенияОВыплатахВпользуОбучающихся раздел5СведенияОВыплатахВпользуОбучающихсяField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипЛицоПодтверждающееСведения лицоПодтверждающееСведенияField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипФИО фИОлицаПодтверждающегоСведенияField;

        private string наименованиеОрганизацииПредставителяField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипУдостоверяющийДокумент документПодтверждающийПолномочияПредставителяField;

        private string датаЗаполненияField;

        /// <remarks/>
        public ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_СВ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_НАЧИНАЯ_С_2012_ГОДАНомерВпачке НомерВпачке
        {
            get
            {
                return this.номерВпачкеField;
            }
            set
            {
                this.номерВпачкеField = value;
            }
        }

        /// <remarks/>
        public string РегистрационныйНомерПФР
        {
            get
            {
                return this.регистрационныйНомерПФРField;
            }
            set
            {
                this.регистрационныйНомерПФРField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string НомерКорректировки
        {
            get
            {
                return this.номерКорректировкиField;
            }
            set
            {
                this.номерКорректировкиField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string КодОтчетногоПериода
        {
            get
            {
                return this.кодОтчетногоПериодаField;
            }
            set
            {
                this.кодОтчетногоПериодаField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "gYear")]
        public string КалендарныйГод
        {
            get
            {
                return this.календарныйГодField;
            }
            set
            {
                this.календарныйГодField = value;
            }
        }

        /// <remarks/>
        public ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_СВ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_НАЧИНАЯ_С_2012_ГОДАПрекращениеДеятельности ПрекращениеДеятельности
        {
            get
            {
                return this.прекращениеДеятельностиField;
            }
            set
            {
                this.прекращениеДеятельностиField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПрекращениеДеятельностиSpecified
        {
            get
            {
                return this.прекращениеДеятельностиFieldSpecified;
            }
            set
            {
                this.прекращениеДеятельностиFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string НаименованиеОрганизации
        {
            get
            {
                return this.наименованиеОрганизацииField;
            }
            set
            {
                this.наименованиеОрганизацииField = value;
            }
        }

        /// <remarks/>
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипФИО ФИОфизическогоЛица
        {
            get
            {
                return this.фИОфизическогоЛицаField;
            }
            set
            {
                this.фИОфизическогоЛицаField = value;
            }
        }

        /// <remarks/>
        public string ИНН
        {
            get
            {
                return this.иННField;
            }
            set
            {
                this.иННField = value;
            }
        }

        /// <remarks/>
        public string КПП
        {
            get
            {
                return this.кППField;
            }
            set
            {
                this.кППField = value;
            }
        }

        /// <remarks/>
        public string ОГРН
        {
            get
            {
                return this.оГРНField;
            }
            set
            {
                this.оГРНField = value;
            }
        }

        /// <remarks/>
        public string ОГРНИП
        {
            get
            {
                return this.оГРНИПField;
            }
            set
            {
                this.оГРНИПField = value;
            }
        }

        /// <remarks/>
        public string КодПоОКАТО
        {
            get
            {
                return this.кодПоОКАТОField;
            }
            set
            {
                this.кодПоОКАТОField = value;
            }
        }

        /// <remarks/>
        public string КодПоОКВЭД
        {
            get
            {
                return this.кодПоОКВЭДField;
            }
            set
            {
                this.кодПоОКВЭДField = value;
            }
        }

        /// <remarks/>
        public string Телефон
        {
            get
            {
                return this.телефонField;
            }
            set
            {
                this.телефонField = value;
            }
        }

        /// <remarks/>
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипАдресОбщий АдресРегистрации
        {
            get
            {
                return this.адресРегистрацииField;
            }
            set
            {
                this.адресРегистрацииField = value;
            }
        }

        /// <remarks/>
        public ulong КоличествоЗЛ
        {
            get
            {
                return this.количествоЗЛField;
            }
            set
            {
                this.количествоЗЛField = value;
            }
        }

        /// <remarks/>
        public ulong СреднесписочнаяЧисленность
        {
            get
            {
                return this.среднесписочнаяЧисленностьField;
            }
            set
            {
                this.среднесписочнаяЧисленностьField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string КоличествоСтраниц
        {
            get
            {
                return this.количествоСтраницField;
            }
            set
            {
                this.количествоСтраницField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string КоличествоЛистовПриложения
        {
            get
            {
                return this.количествоЛистовПриложенияField;
            }
            set
            {
                this.количествоЛистовПриложенияField = value;
            }
        }

        /// <remarks/>
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРасчетПоНачисленнымИуплаченнымСтраховымВзносам2012 Раздел1РасчетПоНачисленнымУплаченным
        {
            get
            {
                return this.раздел1РасчетПоНачисленнымУплаченнымField;
            }
            set
            {
                this.раздел1РасчетПоНачисленнымУплаченнымField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Раздел2РасчетПоТарифу")]
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРасчетСтраховыхВзносовПоУстановленномуТарифу2012[] Раздел2РасчетПоТарифу
        {
            get
            {
                return this.раздел2РасчетПоТарифуField;
            }
            set
            {
                this.раздел2РасчетПоТарифуField = value;
            }
        }

        /// <remarks/>
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа Раздел3РасчетНаПравоПримененияПониженногоТарифа
        {
            get
            {
                return this.раздел3РасчетНаПравоПримененияПониженногоТарифаField;
            }
            set
            {
                this.раздел3РасчетНаПравоПримененияПониженногоТарифаField = value;
            }
        }

        /// <remarks/>
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРаздел4СуммыДоначисленныхСтраховыхВзносов Раздел4СуммыДоначисленныхСтраховыхВзносов
        {
            get
            {
                return this.раздел4СуммыДоначисленныхСтраховыхВзносовField;
            }
            set
            {
                this.раздел4СуммыДоначисленныхСтраховыхВзносовField = value;
            }
        }

        /// <remarks/>
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРаздел5СведенияОВыплатахВпользуОбучающихся Раздел5СведенияОВыплатахВпользуОбучающихся
        {
            get
            {
                return this.раздел5СведенияОВыплатахВпользуОбучающихсяField;
            }
            set
            {
                this.раздел5СведенияОВыплатахВпользуОбучающихсяField = value;
            }
        }

        /// <remarks/>
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипЛицоПодтверждающееСведения ЛицоПодтверждающееСведения
        {
            get
            {
                return this.лицоПодтверждающееСведенияField;
            }
            set
            {
                this.лицоПодтверждающееСведенияField = value;
            }
        }

        /// <remarks/>
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипФИО ФИОлицаПодтверждающегоСведения
        {
            get
            {
                return this.фИОлицаПодтверждающегоСведенияField;
            }
            set
            {
                this.фИОлицаПодтверждающегоСведенияField = value;
            }
        }

        /// <remarks/>
        public string НаименованиеОрганизацииПредставителя
        {
            get
            {
                return this.наименованиеОрганизацииПредставителяField;
            }
            set
            {
                this.наименованиеОрганизацииПредставителяField = value;
            }
        }

        /// <remarks/>
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипУдостоверяющийДокумент ДокументПодтверждающийПолномочияПредставителя
        {
            get
            {
                return this.документПодтверждающийПолномочияПредставителяField;
            }
            set
            {
                this.документПодтверждающийПолномочияПредставителяField = value;
            }
        }

        /// <remarks/>
        public string ДатаЗаполнения
        {
            get
            {
                return this.датаЗаполненияField;
            }
            set
            {
                this.датаЗаполненияField = value;
            }
        }
    }
}
