namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2015
{
    using LANBEREL.Pfr.LogicLayer.Entities.RSV;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2015Раздел4
    {
        
        private ТипСуммаДоначисленныхВзносовЗаПериодНачинаяС2015[] суммаДоначисленныхВзносовЗаПериодНачинаяС2014Field;
        
        private ИтогоДоначисленоНачинаяС2014 итогоДоначисленоНачинаяС2014Field;

        private bool суммаДоначисленныхВзносовЗаПериодНачинаяС2014FieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("СуммаДоначисленныхВзносовЗаПериодНачинаяС2014")]
        public ТипСуммаДоначисленныхВзносовЗаПериодНачинаяС2015[] СуммаДоначисленныхВзносовЗаПериодНачинаяС2014
        {
            get
            {
                return this.суммаДоначисленныхВзносовЗаПериодНачинаяС2014Field;
            }
            set
            {
                this.суммаДоначисленныхВзносовЗаПериодНачинаяС2014Field = value;
            }
        }

        public ИтогоДоначисленоНачинаяС2014 ИтогоДоначисленоНачинаяС2014
        {
            get
            {
                return this.итогоДоначисленоНачинаяС2014Field;
            }
            set
            {
                this.итогоДоначисленоНачинаяС2014Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоначисленныхВзносовЗаПериодНачинаяС2014Specified
        {
            get
            {
                return this.суммаДоначисленныхВзносовЗаПериодНачинаяС2014FieldSpecified;
            }
            set
            {
                this.суммаДоначисленныхВзносовЗаПериодНачинаяС2014FieldSpecified = value;
            }
        }

        bool итогоДоначисленоНачинаяС2014FieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтогоДоначисленоНачинаяС2014Specified
        {
            get
            {
                return this.итогоДоначисленоНачинаяС2014FieldSpecified;
            }
            set
            {
                this.итогоДоначисленоНачинаяС2014FieldSpecified = value;
            }
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставДокументовНаличиеДокументов
    {
        
        private ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставДокументовНаличиеДокументовТипДокумента типДокументаField;
        
        private string количествоField;

        private bool типДокументаFieldSpecified;
        
        private bool количествоFieldSpecified;
        
        public ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставДокументовНаличиеДокументовТипДокумента ТипДокумента
        {
            get
            {
                return this.типДокументаField;
            }
            set
            {
                this.типДокументаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string Количество
        {
            get
            {
                return this.количествоField;
            }
            set
            {
                this.количествоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ТипДокументаSpecified
        {
            get
            {
                return this.типДокументаFieldSpecified;
            }
            set
            {
                this.типДокументаFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоSpecified
        {
            get
            {
                return this.количествоFieldSpecified;
            }
            set
            {
                this.количествоFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставДокументов
    {
        
        private ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставДокументовКоличество количествоField;
        
        private ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставДокументовНаличиеДокументов наличиеДокументовField;

        private bool количествоFieldSpecified;
        
        private bool наличиеДокументовFieldSpecified;

        public ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставДокументовКоличество Количество
        {
            get
            {
                return this.количествоField;
            }
            set
            {
                this.количествоField = value;
            }
        }
        
        public ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставДокументовНаличиеДокументов НаличиеДокументов
        {
            get
            {
                return this.наличиеДокументовField;
            }
            set
            {
                this.наличиеДокументовField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоSpecified
        {
            get
            {
                return this.количествоFieldSpecified;
            }
            set
            {
                this.количествоFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НаличиеДокументовSpecified
        {
            get
            {
                return this.наличиеДокументовFieldSpecified;
            }
            set
            {
                this.наличиеДокументовFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставительПачкиНалоговыйНомер
    {
        
        private string иННField;
        
        private string кППField;

        private bool иННFieldSpecified;
        
        private bool кППFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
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
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИННSpecified
        {
            get
            {
                return this.иННFieldSpecified;
            }
            set
            {
                this.иННFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КППSpecified
        {
            get
            {
                return this.кППFieldSpecified;
            }
            set
            {
                this.кППFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставительПачки
    {
        
        private ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставительПачкиНалоговыйНомер налоговыйНомерField;
        
        private string наименованиеОрганизацииField;
        
        private string наименованиеКраткоеField;
        
        private string регистрационныйНомерField;

        private bool налоговыйНомерFieldSpecified;
        
        private bool наименованиеОрганизацииFieldSpecified;
        
        private bool наименованиеКраткоеFieldSpecified;
        
        private bool регистрационныйНомерFieldSpecified;
        
        public ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставительПачкиНалоговыйНомер НалоговыйНомер
        {
            get
            {
                return this.налоговыйНомерField;
            }
            set
            {
                this.налоговыйНомерField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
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
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string НаименованиеКраткое
        {
            get
            {
                return this.наименованиеКраткоеField;
            }
            set
            {
                this.наименованиеКраткоеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string РегистрационныйНомер
        {
            get
            {
                return this.регистрационныйНомерField;
            }
            set
            {
                this.регистрационныйНомерField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НалоговыйНомерSpecified
        {
            get
            {
                return this.налоговыйНомерFieldSpecified;
            }
            set
            {
                this.налоговыйНомерFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НаименованиеОрганизацииSpecified
        {
            get
            {
                return this.наименованиеОрганизацииFieldSpecified;
            }
            set
            {
                this.наименованиеОрганизацииFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НаименованиеКраткоеSpecified
        {
            get
            {
                return this.наименованиеКраткоеFieldSpecified;
            }
            set
            {
                this.наименованиеКраткоеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РегистрационныйНомерSpecified
        {
            get
            {
                return this.регистрационныйНомерFieldSpecified;
            }
            set
            {
                this.регистрационныйНомерFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6
    {
        
        private string номерВпачкеField;
        
        private ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6ТипВходящейОписи типВходящейОписиField;
        
        private ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставительПачки составительПачкиField;
        
        private ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6НомерПачки номерПачкиField;
        
        private ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставДокументов составДокументовField;
        
        private string датаСоставленияField;
        
        private ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6ТипСведений типСведенийField;
        
        private ТипОтчетныйПериод2014 отчетныйПериодField;
        
        private ТипОтчетныйПериод2014 корректируемыйОтчетныйПериодField;
        
        private decimal базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюField;
        
        private decimal страховыхВзносовОПСField;

        private bool номерВпачкеFieldSpecified;
        
        private bool типВходящейОписиFieldSpecified;
        
        private bool составительПачкиFieldSpecified;
        
        private bool номерПачкиFieldSpecified;
        
        private bool составДокументовFieldSpecified;
        
        private bool датаСоставленияFieldSpecified;
        
        private bool типСведенийFieldSpecified;
        
        private bool отчетныйПериодFieldSpecified;
        
        private bool корректируемыйОтчетныйПериодFieldSpecified;

        private bool базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюFieldSpecified;
        
        private bool страховыхВзносовОПСFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string НомерВпачке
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
        
        public ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6ТипВходящейОписи ТипВходящейОписи
        {
            get
            {
                return this.типВходящейОписиField;
            }
            set
            {
                this.типВходящейОписиField = value;
            }
        }
        
        public ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставительПачки СоставительПачки
        {
            get
            {
                return this.составительПачкиField;
            }
            set
            {
                this.составительПачкиField = value;
            }
        }
        
        public ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6НомерПачки НомерПачки
        {
            get
            {
                return this.номерПачкиField;
            }
            set
            {
                this.номерПачкиField = value;
            }
        }
        
        public ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставДокументов СоставДокументов
        {
            get
            {
                return this.составДокументовField;
            }
            set
            {
                this.составДокументовField = value;
            }
        }
        
        public string ДатаСоставления
        {
            get
            {
                return this.датаСоставленияField;
            }
            set
            {
                this.датаСоставленияField = value;
            }
        }
        
        public ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6ТипСведений ТипСведений
        {
            get
            {
                return this.типСведенийField;
            }
            set
            {
                this.типСведенийField = value;
            }
        }
        
        public ТипОтчетныйПериод2014 ОтчетныйПериод
        {
            get
            {
                return this.отчетныйПериодField;
            }
            set
            {
                this.отчетныйПериодField = value;
            }
        }
        
        public ТипОтчетныйПериод2014 КорректируемыйОтчетныйПериод
        {
            get
            {
                return this.корректируемыйОтчетныйПериодField;
            }
            set
            {
                this.корректируемыйОтчетныйПериодField = value;
            }
        }
        
        public decimal БазаДляНачисленияСтраховыхВзносовНеПревышающаяПредельную
        {
            get
            {
                return this.базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюField;
            }
            set
            {
                this.базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool БазаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюSpecified
        {
            get
            {
                return this.базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюFieldSpecified;
            }
            set
            {
                this.базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюFieldSpecified = value;
            }
        }
        
        public decimal СтраховыхВзносовОПС
        {
            get
            {
                return this.страховыхВзносовОПСField;
            }
            set
            {
                this.страховыхВзносовОПСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтраховыхВзносовОПСSpecified
        {
            get
            {
                return this.страховыхВзносовОПСFieldSpecified;
            }
            set
            {
                this.страховыхВзносовОПСFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерВпачкеSpecified
        {
            get
            {
                return this.номерВпачкеFieldSpecified;
            }
            set
            {
                this.номерВпачкеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ТипВходящейОписиSpecified
        {
            get
            {
                return this.типВходящейОписиFieldSpecified;
            }
            set
            {
                this.типВходящейОписиFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СоставительПачкиSpecified
        {
            get
            {
                return this.составительПачкиFieldSpecified;
            }
            set
            {
                this.составительПачкиFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерПачкиSpecified
        {
            get
            {
                return this.номерПачкиFieldSpecified;
            }
            set
            {
                this.номерПачкиFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СоставДокументовSpecified
        {
            get
            {
                return this.составДокументовFieldSpecified;
            }
            set
            {
                this.составДокументовFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДатаСоставленияSpecified
        {
            get
            {
                return this.датаСоставленияFieldSpecified;
            }
            set
            {
                this.датаСоставленияFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ТипСведенийSpecified
        {
            get
            {
                return this.типСведенийFieldSpecified;
            }
            set
            {
                this.типСведенийFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОтчетныйПериодSpecified
        {
            get
            {
                return this.отчетныйПериодFieldSpecified;
            }
            set
            {
                this.отчетныйПериодFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КорректируемыйОтчетныйПериодSpecified
        {
            get
            {
                return this.корректируемыйОтчетныйПериодFieldSpecified;
            }
            set
            {
                this.корректируемыйОтчетныйПериодFieldSpecified = value;
            }
        }
    }
}
