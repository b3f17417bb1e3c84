using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2012
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ
    {
        private ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛНомерВпачке номерВпачкеField;

        private string регистрационныйНомерПФРField;

        private string номерКорректировкиField;

        private string кодОтчетногоПериодаField;

        private string календарныйГодField;

        private string наименованиеОрганизацииField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипФИО фИОфизическогоЛицаField;

        private string регистрационныйНомервФОМСField;

        private string иННField;

        private string кППField;

        private string оГРНField;

        private string оГРНИПField;

        private string кодПоОКАТОField;

        private string кодПоОКВЭДField;

        private string кодПоОКПОField;

        private string кодПоОКОПФField;

        private string кодПоОКФСField;

        private string телефонField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипАдресОбщий адресРегистрацииField;

        private ulong количествоЗЛField;

        private ulong среднесписочнаяЧисленностьField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипКодУстановленногоТарифа кодУстановленногоТарифаField;

        private string количествоСтраницField;

        private string количествоЛистовПриложенияField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРасчетПоНачисленнымИуплаченнымСтраховымВзносам расчетПоНачисленнымИуплаченнымСтраховымВзносамField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРасчетСтраховыхВзносовПоУстановленномуТарифу[] расчетСтраховыхВзносовПоУстановленномуТарифуField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРасчетСтраховыхВзносовПоПониженномуТарифу расчетСтраховыхВзносовПоПониженномуТарифуField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипОснованияДляПримененияПониженногоТарифа основанияДляПримененияПониженногоТарифаField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипСведенияОзадолженностиПоСтраховымВзносамНаОПСпоСостояниюНа31122009 сведенияОзадолженностиПоСтраховымВзносамНаОПСпоСостояниюНа31122009Field;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипЛицоПодтверждающееСведения лицоПодтверждающееСведенияField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипФИО фИОлицаПодтверждающегоСведенияField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипДокумент документПодтверждающийПолномочияПредставителяField;

        private string датаЗаполненияField;

        /// <remarks/>
        public ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛНомерВпачке НомерВпачке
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
        public string РегистрационныйНомервФОМС
        {
            get
            {
                return this.регистрационныйНомервФОМСField;
            }
            set
            {
                this.регистрационныйНомервФОМСField = value;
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
        public string КодПоОКПО
        {
            get
            {
                return this.кодПоОКПОField;
            }
            set
            {
                this.кодПоОКПОField = value;
            }
        }

        /// <remarks/>
        public string КодПоОКОПФ
        {
            get
            {
                return this.кодПоОКОПФField;
            }
            set
            {
                this.кодПоОКОПФField = value;
            }
        }

        /// <remarks/>
        public string КодПоОКФС
        {
            get
            {
                return this.кодПоОКФСField;
            }
            set
            {
                this.кодПоОКФСField = value;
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
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипКодУстановленногоТарифа КодУстановленногоТарифа
        {
            get
            {
                return this.кодУстановленногоТарифаField;
            }
            set
            {
                this.кодУстановленногоТарифаField = value;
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
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРасчетПоНачисленнымИуплаченнымСтраховымВзносам РасчетПоНачисленнымИуплаченнымСтраховымВзносам
        {
            get
            {
                return this.расчетПоНачисленнымИуплаченнымСтраховымВзносамField;
            }
            set
            {
                this.расчетПоНачисленнымИуплаченнымСтраховымВзносамField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РасчетСтраховыхВзносовПоУстановленномуТарифу")]
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРасчетСтраховыхВзносовПоУстановленномуТарифу[] РасчетСтраховыхВзносовПоУстановленномуТарифу
        {
            get
            {
                return this.расчетСтраховыхВзносовПоУстановленномуТарифуField;
            }
            set
            {
                this.расчетСтраховыхВзносовПоУстановленномуТарифуField = value;
            }
        }

        /// <remarks/>
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРасчетСтраховыхВзносовПоПониженномуТарифу РасчетСтраховыхВзносовПоПониженномуТарифу
        {
            get
            {
                return this.расчетСтраховыхВзносовПоПониженномуТарифуField;
            }
            set
            {
                this.расчетСтраховыхВзносовПоПониженномуТарифуField = value;
            }
        }

        /// <remarks/>
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипОснованияДляПримененияПониженногоТарифа ОснованияДляПримененияПониженногоТарифа
        {
            get
            {
                return this.основанияДляПримененияПониженногоТарифаField;
            }
            set
            {
                this.основанияДляПримененияПониженногоТарифаField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведенияОзадолженностиПоСтраховымВзносамНаОПСпоСостояниюНа31.12.2009")]
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипСведенияОзадолженностиПоСтраховымВзносамНаОПСпоСостояниюНа31122009 СведенияОзадолженностиПоСтраховымВзносамНаОПСпоСостояниюНа31122009
        {
            get
            {
                return this.сведенияОзадолженностиПоСтраховымВзносамНаОПСпоСостояниюНа31122009Field;
            }
            set
            {
                this.сведенияОзадолженностиПоСтраховымВзносамНаОПСпоСостояниюНа31122009Field = value;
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
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипДокумент ДокументПодтверждающийПолномочияПредставителя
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
