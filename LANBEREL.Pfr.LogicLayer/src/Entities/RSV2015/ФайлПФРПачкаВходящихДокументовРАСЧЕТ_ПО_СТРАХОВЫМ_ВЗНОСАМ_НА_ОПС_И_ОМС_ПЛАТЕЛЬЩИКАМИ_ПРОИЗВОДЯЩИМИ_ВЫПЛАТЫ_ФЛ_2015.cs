namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2015 {
    using System.Xml.Serialization;
    using RSV = LANBEREL.Pfr.LogicLayer.Entities.RSV;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2015 {

        private ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2015НомерВпачке номерВпачкеField;

        private RSV.ТипСистемныйНомер системныйНомерField;

        private string регистрационныйНомерПФРField;

        private string номерКорректировкиField;

        private string кодОтчетногоПериодаField;

        private string календарныйГодField;

        private ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2015ПрекращениеДеятельности прекращениеДеятельностиField;

        private bool прекращениеДеятельностиFieldSpecified;

        private RSV.ТипТипКорректировки2015 типКорректировкиField;

        private bool типКорректировкиFieldSpecified;

        private string наименованиеОрганизацииField;

        private RSV.ТипФИО фИОфизическогоЛицаField;

        private string иННсимвольныйField;

        private string кППField;

        private string кодПоОКВЭДField;

        private string телефонField;

        private ulong количествоЗЛField;

        private ulong среднесписочнаяЧисленностьField;

        private string количествоСтраницField;

        private string количествоЛистовПриложенияField;

        private RSV.ТипРасчетПоНачисленнымИуплаченнымСтраховымВзносам2015 раздел1РасчетПоНачисленнымУплаченным2014Field;

        private RSV.ТипРаздел2РасчетПоТарифуДопТарифу2015[] раздел2РасчетПоТарифуИдопТарифуField;

        private RSV.ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2015 раздел3РасчетНаПравоПримененияПониженногоТарифа2015Field;

        private ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2015Раздел4 раздел4Field;

        private RSV.ТипРаздел5СведенияОВыплатахВпользуОбучающихся2014 раздел5СведенияОВыплатахВпользуОбучающихся2014Field;

        private RSV.ТипЛицоПодтверждающееСведения лицоПодтверждающееСведенияField;

        private RSV.ТипФИО фИОлицаПодтверждающегоСведенияField;

        private string наименованиеОрганизацииПредставителяField;

        private RSV.ТипДокумент документПодтверждающийПолномочияПредставителяField;

        private string датаЗаполненияField;

        private bool номерВпачкеFieldSpecified;

        private bool системныйНомерFieldSpecified;

        private bool регистрационныйНомерПФРFieldSpecified;

        private bool номерКорректировкиFieldSpecified;

        private bool кодОтчетногоПериодаFieldSpecified;

        private bool календарныйГодFieldSpecified;

        private bool наименованиеОрганизацииFieldSpecified;

        private bool фИОфизическогоЛицаFieldSpecified;

        private bool иННсимвольныйFieldSpecified;

        private bool кППFieldSpecified;

        private bool кодПоОКВЭДFieldSpecified;

        private bool телефонFieldSpecified;

        private bool количествоЗЛFieldSpecified;

        private bool среднесписочнаяЧисленностьFieldSpecified;

        private bool количествоСтраницFieldSpecified;

        private bool количествоЛистовПриложенияFieldSpecified;

        private bool раздел1РасчетПоНачисленнымУплаченным2014FieldSpecified;

        private bool раздел2РасчетПоТарифуИдопТарифуFieldSpecified;

        private bool раздел3РасчетНаПравоПримененияПониженногоТарифа2015FieldSpecified;

        private bool раздел4FieldSpecified;

        private bool раздел5СведенияОВыплатахВпользуОбучающихся2014FieldSpecified;

        private bool лицоПодтверждающееСведенияFieldSpecified;

        private bool фИОлицаПодтверждающегоСведенияFieldSpecified;

        private bool наименованиеОрганизацииПредставителяFieldSpecified;

        private bool документПодтверждающийПолномочияПредставителяFieldSpecified;

        private bool датаЗаполненияFieldSpecified;

        /// <remarks/>
        public ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2015НомерВпачке НомерВпачке {
            get {
                return this.номерВпачкеField;
            }
            set {
                this.номерВпачкеField = value;
            }
        }

        /// <remarks/>
        public RSV.ТипСистемныйНомер СистемныйНомер {
            get {
                return this.системныйНомерField;
            }
            set {
                this.системныйНомерField = value;
            }
        }

        /// <remarks/>
        public string РегистрационныйНомерПФР {
            get {
                return this.регистрационныйНомерПФРField;
            }
            set {
                this.регистрационныйНомерПФРField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string НомерКорректировки {
            get {
                return this.номерКорректировкиField;
            }
            set {
                this.номерКорректировкиField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string КодОтчетногоПериода {
            get {
                return this.кодОтчетногоПериодаField;
            }
            set {
                this.кодОтчетногоПериодаField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "gYear")]
        public string КалендарныйГод {
            get {
                return this.календарныйГодField;
            }
            set {
                this.календарныйГодField = value;
            }
        }

        /// <remarks/>
        public ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2015ПрекращениеДеятельности ПрекращениеДеятельности {
            get {
                return this.прекращениеДеятельностиField;
            }
            set {
                this.прекращениеДеятельностиField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПрекращениеДеятельностиSpecified {
            get {
                return this.прекращениеДеятельностиFieldSpecified;
            }
            set {
                this.прекращениеДеятельностиFieldSpecified = value;
            }
        }

        /// <remarks/>
        public RSV.ТипТипКорректировки2015 ТипКорректировки {
            get {
                return this.типКорректировкиField;
            }
            set {
                this.типКорректировкиField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ТипКорректировкиSpecified {
            get {
                return this.типКорректировкиFieldSpecified;
            }
            set {
                this.типКорректировкиFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string НаименованиеОрганизации {
            get {
                return this.наименованиеОрганизацииField;
            }
            set {
                this.наименованиеОрганизацииField = value;
            }
        }

        /// <remarks/>
        public RSV.ТипФИО ФИОфизическогоЛица {
            get {
                return this.фИОфизическогоЛицаField;
            }
            set {
                this.фИОфизическогоЛицаField = value;
            }
        }

        /// <remarks/>
        public string ИННсимвольный {
            get {
                return this.иННсимвольныйField;
            }
            set {
                this.иННсимвольныйField = value;
            }
        }

        /// <remarks/>
        public string КПП {
            get {
                return this.кППField;
            }
            set {
                this.кППField = value;
            }
        }

        /// <remarks/>
        public string КодПоОКВЭД {
            get {
                return this.кодПоОКВЭДField;
            }
            set {
                this.кодПоОКВЭДField = value;
            }
        }

        /// <remarks/>
        public string Телефон {
            get {
                return this.телефонField;
            }
            set {
                this.телефонField = value;
            }
        }

        /// <remarks/>
        public ulong КоличествоЗЛ {
            get {
                return this.количествоЗЛField;
            }
            set {
                this.количествоЗЛField = value;
            }
        }

        /// <remarks/>
        public ulong СреднесписочнаяЧисленность {
            get {
                return this.среднесписочнаяЧисленностьField;
            }
            set {
                this.среднесписочнаяЧисленностьField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string КоличествоСтраниц {
            get {
                return this.количествоСтраницField;
            }
            set {
                this.количествоСтраницField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string КоличествоЛистовПриложения {
            get {
                return this.количествоЛистовПриложенияField;
            }
            set {
                this.количествоЛистовПриложенияField = value;
            }
        }

        /// <remarks/>
        public RSV.ТипРасчетПоНачисленнымИуплаченнымСтраховымВзносам2015 Раздел1РасчетПоНачисленнымУплаченным2014 {
            get {
                return this.раздел1РасчетПоНачисленнымУплаченным2014Field;
            }
            set {
                this.раздел1РасчетПоНачисленнымУплаченным2014Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Раздел2РасчетПоТарифуИдопТарифу")]
        public RSV.ТипРаздел2РасчетПоТарифуДопТарифу2015[] Раздел2РасчетПоТарифуИдопТарифу {
            get {
                return this.раздел2РасчетПоТарифуИдопТарифуField;
            }
            set {
                this.раздел2РасчетПоТарифуИдопТарифуField = value;
            }
        }

        /// <remarks/>
        public RSV.ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2015 Раздел3РасчетНаПравоПримененияПониженногоТарифа2015 {
            get {
                return this.раздел3РасчетНаПравоПримененияПониженногоТарифа2015Field;
            }
            set {
                this.раздел3РасчетНаПравоПримененияПониженногоТарифа2015Field = value;
            }
        }

        /// <remarks/>
        public ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2015Раздел4 Раздел4 {
            get {
                return this.раздел4Field;
            }
            set {
                this.раздел4Field = value;
            }
        }

        /// <remarks/>
        public RSV.ТипРаздел5СведенияОВыплатахВпользуОбучающихся2014 Раздел5СведенияОВыплатахВпользуОбучающихся2014 {
            get {
                return this.раздел5СведенияОВыплатахВпользуОбучающихся2014Field;
            }
            set {
                this.раздел5СведенияОВыплатахВпользуОбучающихся2014Field = value;
            }
        }

        /// <remarks/>
        public RSV.ТипЛицоПодтверждающееСведения ЛицоПодтверждающееСведения {
            get {
                return this.лицоПодтверждающееСведенияField;
            }
            set {
                this.лицоПодтверждающееСведенияField = value;
            }
        }

        /// <remarks/>
        public RSV.ТипФИО ФИОлицаПодтверждающегоСведения {
            get {
                return this.фИОлицаПодтверждающегоСведенияField;
            }
            set {
                this.фИОлицаПодтверждающегоСведенияField = value;
            }
        }

        /// <remarks/>
        public string НаименованиеОрганизацииПредставителя {
            get {
                return this.наименованиеОрганизацииПредставителяField;
            }
            set {
                this.наименованиеОрганизацииПредставителяField = value;
            }
        }

        /// <remarks/>
        public RSV.ТипДокумент ДокументПодтверждающийПолномочияПредставителя {
            get {
                return this.документПодтверждающийПолномочияПредставителяField;
            }
            set {
                this.документПодтверждающийПолномочияПредставителяField = value;
            }
        }

        /// <remarks/>
        public string ДатаЗаполнения {
            get {
                return this.датаЗаполненияField;
            }
            set {
                this.датаЗаполненияField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерВпачкеSpecified {
            get {
                return this.номерВпачкеFieldSpecified;
            }
            set {
                this.номерВпачкеFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СистемныйНомерSpecified {
            get {
                return this.системныйНомерFieldSpecified;
            }
            set {
                this.системныйНомерFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РегистрационныйНомерПФРSpecified {
            get {
                return this.регистрационныйНомерПФРFieldSpecified;
            }
            set {
                this.регистрационныйНомерПФРFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерКорректировкиSpecified {
            get {
                return this.номерКорректировкиFieldSpecified;
            }
            set {
                this.номерКорректировкиFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодОтчетногоПериодаSpecified {
            get {
                return this.кодОтчетногоПериодаFieldSpecified;
            }
            set {
                this.кодОтчетногоПериодаFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КалендарныйГодSpecified {
            get {
                return this.календарныйГодFieldSpecified;
            }
            set {
                this.календарныйГодFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НаименованиеОрганизацииSpecified {
            get {
                return this.наименованиеОрганизацииFieldSpecified;
            }
            set {
                this.наименованиеОрганизацииFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ФИОфизическогоЛицаSpecified {
            get {
                return this.фИОфизическогоЛицаFieldSpecified;
            }
            set {
                this.фИОфизическогоЛицаFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИННсимвольныйSpecified {
            get {
                return this.иННсимвольныйFieldSpecified;
            }
            set {
                this.иННсимвольныйFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КППSpecified {
            get {
                return this.кППFieldSpecified;
            }
            set {
                this.кППFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодПоОКВЭДSpecified {
            get {
                return this.кодПоОКВЭДFieldSpecified;
            }
            set {
                this.кодПоОКВЭДFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ТелефонSpecified {
            get {
                return this.телефонFieldSpecified;
            }
            set {
                this.телефонFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоЗЛSpecified {
            get {
                return this.количествоЗЛFieldSpecified;
            }
            set {
                this.количествоЗЛFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СреднесписочнаяЧисленностьSpecified {
            get {
                return this.среднесписочнаяЧисленностьFieldSpecified;
            }
            set {
                this.среднесписочнаяЧисленностьFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоСтраницSpecified {
            get {
                return this.количествоСтраницFieldSpecified;
            }
            set {
                this.количествоСтраницFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоЛистовПриложенияSpecified {
            get {
                return this.количествоЛистовПриложенияFieldSpecified;
            }
            set {
                this.количествоЛистовПриложенияFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел1РасчетПоНачисленнымУплаченным2014Specified {
            get {
                return this.раздел1РасчетПоНачисленнымУплаченным2014FieldSpecified;
            }
            set {
                this.раздел1РасчетПоНачисленнымУплаченным2014FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел2РасчетПоТарифуИдопТарифуSpecified {
            get {
                return this.раздел2РасчетПоТарифуИдопТарифуFieldSpecified;
            }
            set {
                this.раздел2РасчетПоТарифуИдопТарифуFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел3РасчетНаПравоПримененияПониженногоТарифа2015Specified {
            get {
                return this.раздел3РасчетНаПравоПримененияПониженногоТарифа2015FieldSpecified;
            }
            set {
                this.раздел3РасчетНаПравоПримененияПониженногоТарифа2015FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел4Specified {
            get {
                return this.раздел4FieldSpecified;
            }
            set {
                this.раздел4FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел5СведенияОВыплатахВпользуОбучающихся2014Specified {
            get {
                return this.раздел5СведенияОВыплатахВпользуОбучающихся2014FieldSpecified;
            }
            set {
                this.раздел5СведенияОВыплатахВпользуОбучающихся2014FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ЛицоПодтверждающееСведенияSpecified {
            get {
                return this.лицоПодтверждающееСведенияFieldSpecified;
            }
            set {
                this.лицоПодтверждающееСведенияFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ФИОлицаПодтверждающегоСведенияSpecified {
            get {
                return this.фИОлицаПодтверждающегоСведенияFieldSpecified;
            }
            set {
                this.фИОлицаПодтверждающегоСведенияFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НаименованиеОрганизацииПредставителяSpecified {
            get {
                return this.наименованиеОрганизацииПредставителяFieldSpecified;
            }
            set {
                this.наименованиеОрганизацииПредставителяFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДокументПодтверждающийПолномочияПредставителяSpecified {
            get {
                return this.документПодтверждающийПолномочияПредставителяFieldSpecified;
            }
            set {
                this.документПодтверждающийПолномочияПредставителяFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДатаЗаполненияSpecified {
            get {
                return this.датаЗаполненияFieldSpecified;
            }
            set {
                this.датаЗаполненияFieldSpecified = value;
            }
        }
    }
}
