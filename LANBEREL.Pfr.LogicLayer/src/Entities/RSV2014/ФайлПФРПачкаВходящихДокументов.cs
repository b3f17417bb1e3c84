namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2014
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФайлПФРПачкаВходящихДокументов {
        
        private ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2014 рАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2014Field;
        
        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипОкружение окружениеField;
        
        private string стадияField;
        
        private ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6 сВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6Field;
        
        private ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛ[] сВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛField;
        
        public ФайлПФРПачкаВходящихДокументов() {
            this.стадияField = "До обработки";
        }
        
        public ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2014 РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2014 {
            get {
                return this.рАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2014Field;
            }
            set {
                this.рАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2014Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипОкружение Окружение {
            get {
                return this.окружениеField;
            }
            set {
                this.окружениеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Стадия {
            get {
                return this.стадияField;
            }
            set {
                this.стадияField = value;
            }
        }
        
        public ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6 СВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6 {
            get {
                return this.сВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6Field;
            }
            set {
                this.сВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛ")]
        public ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛ[] СВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛ {
            get {
                return this.сВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛField;
            }
            set {
                this.сВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2014 {
        
        private ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2014НомерВпачке номерВпачкеField;
        
        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипСистемныйНомер системныйНомерField;
        
        private string регистрационныйНомерПФРField;
        
        private string номерКорректировкиField;
        
        private string кодОтчетногоПериодаField;
        
        private string календарныйГодField;
        
        private ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2014ПрекращениеДеятельности прекращениеДеятельностиField;
        
        private bool прекращениеДеятельностиFieldSpecified;
        
        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипТипКорректировки типКорректировкиField;
        
        private bool типКорректировкиFieldSpecified;
        
        private string наименованиеОрганизацииField;
        
        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипФИО фИОфизическогоЛицаField;
        
        private string иННсимвольныйField;
        
        private string кППField;
        
        private string кодПоОКВЭДField;
        
        private string телефонField;
        
        private ulong количествоЗЛField;
        
        private ulong среднесписочнаяЧисленностьField;
        
        private string количествоСтраницField;
        
        private string количествоЛистовПриложенияField;
        
        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРасчетПоНачисленнымИуплаченнымСтраховымВзносам2014 раздел1РасчетПоНачисленнымУплаченным2014Field;
        
        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРаздел2РасчетПоТарифуДопТарифу2014[] раздел2РасчетПоТарифуИдопТарифуField;
        
        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2014 раздел3РасчетНаПравоПримененияПониженногоТарифа2014Field;
        
        private ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2014Раздел4СуммыДоначисленныхСтраховыхВзносов2014 раздел4СуммыДоначисленныхСтраховыхВзносов2014Field;
        
        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРаздел5СведенияОВыплатахВпользуОбучающихся2014 раздел5СведенияОВыплатахВпользуОбучающихся2014Field;
        
        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипЛицоПодтверждающееСведения лицоПодтверждающееСведенияField;
        
        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипФИО фИОлицаПодтверждающегоСведенияField;
        
        private string наименованиеОрганизацииПредставителяField;
        
        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипДокумент документПодтверждающийПолномочияПредставителяField;
        
        private string датаЗаполненияField;

        public ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2014НомерВпачке НомерВпачке {
            get {
                return this.номерВпачкеField;
            }
            set {
                this.номерВпачкеField = value;
            }
        }
        
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипСистемныйНомер СистемныйНомер {
            get {
                return this.системныйНомерField;
            }
            set {
                this.системныйНомерField = value;
            }
        }
        
        public string РегистрационныйНомерПФР {
            get {
                return this.регистрационныйНомерПФРField;
            }
            set {
                this.регистрационныйНомерПФРField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string НомерКорректировки {
            get {
                return this.номерКорректировкиField;
            }
            set {
                this.номерКорректировкиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string КодОтчетногоПериода {
            get {
                return this.кодОтчетногоПериодаField;
            }
            set {
                this.кодОтчетногоПериодаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="gYear")]
        public string КалендарныйГод {
            get {
                return this.календарныйГодField;
            }
            set {
                this.календарныйГодField = value;
            }
        }
        
        public ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2014ПрекращениеДеятельности ПрекращениеДеятельности {
            get {
                return this.прекращениеДеятельностиField;
            }
            set {
                this.прекращениеДеятельностиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПрекращениеДеятельностиSpecified {
            get {
                return this.прекращениеДеятельностиFieldSpecified;
            }
            set {
                this.прекращениеДеятельностиFieldSpecified = value;
            }
        }
        
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипТипКорректировки ТипКорректировки {
            get {
                return this.типКорректировкиField;
            }
            set {
                this.типКорректировкиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ТипКорректировкиSpecified {
            get {
                return this.типКорректировкиFieldSpecified;
            }
            set {
                this.типКорректировкиFieldSpecified = value;
            }
        }
        
        public string НаименованиеОрганизации {
            get {
                return this.наименованиеОрганизацииField;
            }
            set {
                this.наименованиеОрганизацииField = value;
            }
        }
        
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипФИО ФИОфизическогоЛица {
            get {
                return this.фИОфизическогоЛицаField;
            }
            set {
                this.фИОфизическогоЛицаField = value;
            }
        }
        
        public string ИННсимвольный {
            get {
                return this.иННсимвольныйField;
            }
            set {
                this.иННсимвольныйField = value;
            }
        }
        
        public string КПП {
            get {
                return this.кППField;
            }
            set {
                this.кППField = value;
            }
        }
        
        public string КодПоОКВЭД {
            get {
                return this.кодПоОКВЭДField;
            }
            set {
                this.кодПоОКВЭДField = value;
            }
        }
        
        public string Телефон {
            get {
                return this.телефонField;
            }
            set {
                this.телефонField = value;
            }
        }
        
        public ulong КоличествоЗЛ {
            get {
                return this.количествоЗЛField;
            }
            set {
                this.количествоЗЛField = value;
            }
        }
        
        public ulong СреднесписочнаяЧисленность {
            get {
                return this.среднесписочнаяЧисленностьField;
            }
            set {
                this.среднесписочнаяЧисленностьField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string КоличествоСтраниц {
            get {
                return this.количествоСтраницField;
            }
            set {
                this.количествоСтраницField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string КоличествоЛистовПриложения {
            get {
                return this.количествоЛистовПриложенияField;
            }
            set {
                this.количествоЛистовПриложенияField = value;
            }
        }
        
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРасчетПоНачисленнымИуплаченнымСтраховымВзносам2014 Раздел1РасчетПоНачисленнымУплаченным2014 {
            get {
                return this.раздел1РасчетПоНачисленнымУплаченным2014Field;
            }
            set {
                this.раздел1РасчетПоНачисленнымУплаченным2014Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Раздел2РасчетПоТарифуИдопТарифу")]
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРаздел2РасчетПоТарифуДопТарифу2014[] Раздел2РасчетПоТарифуИдопТарифу {
            get {
                return this.раздел2РасчетПоТарифуИдопТарифуField;
            }
            set {
                this.раздел2РасчетПоТарифуИдопТарифуField = value;
            }
        }
        
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2014 Раздел3РасчетНаПравоПримененияПониженногоТарифа2014 {
            get {
                return this.раздел3РасчетНаПравоПримененияПониженногоТарифа2014Field;
            }
            set {
                this.раздел3РасчетНаПравоПримененияПониженногоТарифа2014Field = value;
            }
        }
        
        public ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2014Раздел4СуммыДоначисленныхСтраховыхВзносов2014 Раздел4СуммыДоначисленныхСтраховыхВзносов2014 {
            get {
                return this.раздел4СуммыДоначисленныхСтраховыхВзносов2014Field;
            }
            set {
                this.раздел4СуммыДоначисленныхСтраховыхВзносов2014Field = value;
            }
        }
        
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипРаздел5СведенияОВыплатахВпользуОбучающихся2014 Раздел5СведенияОВыплатахВпользуОбучающихся2014 {
            get {
                return this.раздел5СведенияОВыплатахВпользуОбучающихся2014Field;
            }
            set {
                this.раздел5СведенияОВыплатахВпользуОбучающихся2014Field = value;
            }
        }
        
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипЛицоПодтверждающееСведения ЛицоПодтверждающееСведения {
            get {
                return this.лицоПодтверждающееСведенияField;
            }
            set {
                this.лицоПодтверждающееСведенияField = value;
            }
        }
        
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипФИО ФИОлицаПодтверждающегоСведения {
            get {
                return this.фИОлицаПодтверждающегоСведенияField;
            }
            set {
                this.фИОлицаПодтверждающегоСведенияField = value;
            }
        }
        
        public string НаименованиеОрганизацииПредставителя {
            get {
                return this.наименованиеОрганизацииПредставителяField;
            }
            set {
                this.наименованиеОрганизацииПредставителяField = value;
            }
        }
        
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипДокумент ДокументПодтверждающийПолномочияПредставителя {
            get {
                return this.документПодтверждающийПолномочияПредставителяField;
            }
            set {
                this.документПодтверждающийПолномочияПредставителяField = value;
            }
        }
        
        public string ДатаЗаполнения {
            get {
                return this.датаЗаполненияField;
            }
            set {
                this.датаЗаполненияField = value;
            }
        }
    }
}
