namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипОснованияДляПримененияПониженногоТарифа {
        
        private ТипСведенияДляПримененияПониженногоТарифа сведенияДляПримененияПониженногоТарифаField;
        
        private ТипРасчетСоответствияУсловийНаПравоПримененияПониженногоТарифа расчетСоответствияУсловийНаПравоПримененияПониженногоТарифаПоСтатьям57и58Field;
        
        private ТипРасчетСоответствияУсловийНаПравоПримененияПониженногоТарифаПоСтатье57 расчетСоответствияУсловийНаПравоПримененияПониженногоТарифаПоСтатье57Field;
        
        private ТипРасчетСоответствияУсловийНаПравоПримененияПонижТарифаОтдКатегориямиПлательщиковУСН расчетСоответствияУсловийНаПравоПримененияПонижТарифаОтдКатегориямиПлательщиковУСНField;
        
        private bool сведенияДляПримененияПониженногоТарифаFieldSpecified;
        
        private bool расчетСоответствияУсловийНаПравоПримененияПониженногоТарифаПоСтатьям57и58FieldSpecified;
        
        private bool расчетСоответствияУсловийНаПравоПримененияПониженногоТарифаПоСтатье57FieldSpecified;
        
        private bool расчетСоответствияУсловийНаПравоПримененияПонижТарифаОтдКатегориямиПлательщиковУСНFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияДляПримененияПониженногоТарифа СведенияДляПримененияПониженногоТарифа {
            get {
                return this.сведенияДляПримененияПониженногоТарифаField;
            }
            set {
                this.сведенияДляПримененияПониженногоТарифаField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетСоответствияУсловийНаПравоПримененияПониженногоТарифа РасчетСоответствияУсловийНаПравоПримененияПониженногоТарифаПоСтатьям57и58 {
            get {
                return this.расчетСоответствияУсловийНаПравоПримененияПониженногоТарифаПоСтатьям57и58Field;
            }
            set {
                this.расчетСоответствияУсловийНаПравоПримененияПониженногоТарифаПоСтатьям57и58Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетСоответствияУсловийНаПравоПримененияПониженногоТарифаПоСтатье57 РасчетСоответствияУсловийНаПравоПримененияПониженногоТарифаПоСтатье57 {
            get {
                return this.расчетСоответствияУсловийНаПравоПримененияПониженногоТарифаПоСтатье57Field;
            }
            set {
                this.расчетСоответствияУсловийНаПравоПримененияПониженногоТарифаПоСтатье57Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетСоответствияУсловийНаПравоПримененияПонижТарифаОтдКатегориямиПлательщиковУСН РасчетСоответствияУсловийНаПравоПримененияПонижТарифаОтдКатегориямиПлательщиковУСН {
            get {
                return this.расчетСоответствияУсловийНаПравоПримененияПонижТарифаОтдКатегориямиПлательщиковУСНField;
            }
            set {
                this.расчетСоответствияУсловийНаПравоПримененияПонижТарифаОтдКатегориямиПлательщиковУСНField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияДляПримененияПониженногоТарифаSpecified {
            get {
                return this.сведенияДляПримененияПониженногоТарифаFieldSpecified;
            }
            set {
                this.сведенияДляПримененияПониженногоТарифаFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасчетСоответствияУсловийНаПравоПримененияПониженногоТарифаПоСтатьям57и58Specified {
            get {
                return this.расчетСоответствияУсловийНаПравоПримененияПониженногоТарифаПоСтатьям57и58FieldSpecified;
            }
            set {
                this.расчетСоответствияУсловийНаПравоПримененияПониженногоТарифаПоСтатьям57и58FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасчетСоответствияУсловийНаПравоПримененияПониженногоТарифаПоСтатье57Specified {
            get {
                return this.расчетСоответствияУсловийНаПравоПримененияПониженногоТарифаПоСтатье57FieldSpecified;
            }
            set {
                this.расчетСоответствияУсловийНаПравоПримененияПониженногоТарифаПоСтатье57FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасчетСоответствияУсловийНаПравоПримененияПонижТарифаОтдКатегориямиПлательщиковУСНSpecified {
            get {
                return this.расчетСоответствияУсловийНаПравоПримененияПонижТарифаОтдКатегориямиПлательщиковУСНFieldSpecified;
            }
            set {
                this.расчетСоответствияУсловийНаПравоПримененияПонижТарифаОтдКатегориямиПлательщиковУСНFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипДанныеДляРасчетаСуммНачисленныхСтраховыхВзносов {
        
        private string количествоПериодовField;
        
        private ulong количествоЧленовФХField;
        
        private bool количествоЧленовФХFieldSpecified;
        
        private object[] itemsField;
        
        private ulong количествоЧленовФХ1Field;
        
        private bool количествоЧленовФХ1FieldSpecified;
        
        private decimal итогоОПСстраховаяЧастьField;
        
        private bool итогоОПСстраховаяЧастьFieldSpecified;
        
        private decimal итогоОПСнакопительнаяЧастьField;
        
        private bool итогоОПСнакопительнаяЧастьFieldSpecified;
        
        private decimal итогоСтраховыеВзносыФФОМСField;
        
        private bool итогоСтраховыеВзносыФФОМСFieldSpecified;
        
        private decimal итогоСтраховыеВзносыТФОМСField;
        
        private bool итогоСтраховыеВзносыТФОМСFieldSpecified;
        
        private bool количествоПериодовFieldSpecified;
        
        private bool itemsFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer", Order=0)]
        public string КоличествоПериодов {
            get {
                return this.количествоПериодовField;
            }
            set {
                this.количествоПериодовField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public ulong КоличествоЧленовФХ {
            get {
                return this.количествоЧленовФХField;
            }
            set {
                this.количествоЧленовФХField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоЧленовФХSpecified {
            get {
                return this.количествоЧленовФХFieldSpecified;
            }
            set {
                this.количествоЧленовФХFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ПериодИндивидуальнойТрудовойДеятельности", typeof(ТипПериодИндивидуальнойТрудовойДеятельности), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("РасчетНачисленийСтраховыхВзносовЗаЧленаФХ", typeof(ТипРасчетНачисленийСтраховыхВзносовЗаЧленаФХ), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КоличествоЧленовФХ", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public ulong КоличествоЧленовФХ1 {
            get {
                return this.количествоЧленовФХ1Field;
            }
            set {
                this.количествоЧленовФХ1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоЧленовФХ1Specified {
            get {
                return this.количествоЧленовФХ1FieldSpecified;
            }
            set {
                this.количествоЧленовФХ1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public decimal ИтогоОПСстраховаяЧасть {
            get {
                return this.итогоОПСстраховаяЧастьField;
            }
            set {
                this.итогоОПСстраховаяЧастьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтогоОПСстраховаяЧастьSpecified {
            get {
                return this.итогоОПСстраховаяЧастьFieldSpecified;
            }
            set {
                this.итогоОПСстраховаяЧастьFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public decimal ИтогоОПСнакопительнаяЧасть {
            get {
                return this.итогоОПСнакопительнаяЧастьField;
            }
            set {
                this.итогоОПСнакопительнаяЧастьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтогоОПСнакопительнаяЧастьSpecified {
            get {
                return this.итогоОПСнакопительнаяЧастьFieldSpecified;
            }
            set {
                this.итогоОПСнакопительнаяЧастьFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public decimal ИтогоСтраховыеВзносыФФОМС {
            get {
                return this.итогоСтраховыеВзносыФФОМСField;
            }
            set {
                this.итогоСтраховыеВзносыФФОМСField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтогоСтраховыеВзносыФФОМСSpecified {
            get {
                return this.итогоСтраховыеВзносыФФОМСFieldSpecified;
            }
            set {
                this.итогоСтраховыеВзносыФФОМСFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public decimal ИтогоСтраховыеВзносыТФОМС {
            get {
                return this.итогоСтраховыеВзносыТФОМСField;
            }
            set {
                this.итогоСтраховыеВзносыТФОМСField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтогоСтраховыеВзносыТФОМСSpecified {
            get {
                return this.итогоСтраховыеВзносыТФОМСFieldSpecified;
            }
            set {
                this.итогоСтраховыеВзносыТФОМСFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоПериодовSpecified {
            get {
                return this.количествоПериодовFieldSpecified;
            }
            set {
                this.количествоПериодовFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemsSpecified {
            get {
                return this.itemsFieldSpecified;
            }
            set {
                this.itemsFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРасчетПоСтраховымВзносамНачисленнымИуплаченным {
        
        private ТипРасчетПоНачисленнымИуплаченным остатокЗадолженностиНаНачалоРасчетногоПериодаField;
        
        private ТипРасчетПоНачисленнымИуплаченным начисленоВзносовСначалаРасчетногоПериодаField;
        
        private ТипРасчетПоНачисленнымИуплаченным доначисленоСначалаРасчетногоПериодаField;
        
        private ТипРасчетПоНачисленнымИуплаченным всегоКуплатеField;
        
        private ТипРасчетПоНачисленнымИуплаченным уплаченоВзносовСначалаРасчетногоПериодаField;
        
        private ТипРасчетПоНачисленнымИуплаченным остатокЗадолженностиНаКонецРасчетногоПериодаField;
        
        private bool остатокЗадолженностиНаНачалоРасчетногоПериодаFieldSpecified;
        
        private bool начисленоВзносовСначалаРасчетногоПериодаFieldSpecified;
        
        private bool доначисленоСначалаРасчетногоПериодаFieldSpecified;
        
        private bool всегоКуплатеFieldSpecified;
        
        private bool уплаченоВзносовСначалаРасчетногоПериодаFieldSpecified;
        
        private bool остатокЗадолженностиНаКонецРасчетногоПериодаFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным ОстатокЗадолженностиНаНачалоРасчетногоПериода {
            get {
                return this.остатокЗадолженностиНаНачалоРасчетногоПериодаField;
            }
            set {
                this.остатокЗадолженностиНаНачалоРасчетногоПериодаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным НачисленоВзносовСначалаРасчетногоПериода {
            get {
                return this.начисленоВзносовСначалаРасчетногоПериодаField;
            }
            set {
                this.начисленоВзносовСначалаРасчетногоПериодаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным ДоначисленоСначалаРасчетногоПериода {
            get {
                return this.доначисленоСначалаРасчетногоПериодаField;
            }
            set {
                this.доначисленоСначалаРасчетногоПериодаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным ВсегоКуплате {
            get {
                return this.всегоКуплатеField;
            }
            set {
                this.всегоКуплатеField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным УплаченоВзносовСначалаРасчетногоПериода {
            get {
                return this.уплаченоВзносовСначалаРасчетногоПериодаField;
            }
            set {
                this.уплаченоВзносовСначалаРасчетногоПериодаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным ОстатокЗадолженностиНаКонецРасчетногоПериода {
            get {
                return this.остатокЗадолженностиНаКонецРасчетногоПериодаField;
            }
            set {
                this.остатокЗадолженностиНаКонецРасчетногоПериодаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОстатокЗадолженностиНаНачалоРасчетногоПериодаSpecified {
            get {
                return this.остатокЗадолженностиНаНачалоРасчетногоПериодаFieldSpecified;
            }
            set {
                this.остатокЗадолженностиНаНачалоРасчетногоПериодаFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоВзносовСначалаРасчетногоПериодаSpecified {
            get {
                return this.начисленоВзносовСначалаРасчетногоПериодаFieldSpecified;
            }
            set {
                this.начисленоВзносовСначалаРасчетногоПериодаFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоначисленоСначалаРасчетногоПериодаSpecified {
            get {
                return this.доначисленоСначалаРасчетногоПериодаFieldSpecified;
            }
            set {
                this.доначисленоСначалаРасчетногоПериодаFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВсегоКуплатеSpecified {
            get {
                return this.всегоКуплатеFieldSpecified;
            }
            set {
                this.всегоКуплатеFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УплаченоВзносовСначалаРасчетногоПериодаSpecified {
            get {
                return this.уплаченоВзносовСначалаРасчетногоПериодаFieldSpecified;
            }
            set {
                this.уплаченоВзносовСначалаРасчетногоПериодаFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОстатокЗадолженностиНаКонецРасчетногоПериодаSpecified {
            get {
                return this.остатокЗадолженностиНаКонецРасчетногоПериодаFieldSpecified;
            }
            set {
                this.остатокЗадолженностиНаКонецРасчетногоПериодаFieldSpecified = value;
            }
        }
    }


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипПлательщик
    {

        private object itemField;

        private bool itemFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ФЛ", typeof(ТипФл), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("ЮЛ", typeof(ТипЮл), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemSpecified
        {
            get
            {
                return this.itemFieldSpecified;
            }
            set
            {
                this.itemFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипФл {
        
        private ТипФИО фИОфизическогоЛицаField;
        
        private string иННField;
        
        private string оГРНИПField;
        
        private string регистрационныйНомерТФОМСField;
        
        private string кодПоОКВЭДField;
        
        private ТипАдресОбщий адресРегистрацииField;
        
        private string телефонField;
        
        private bool фИОфизическогоЛицаFieldSpecified;
        
        private bool иННFieldSpecified;
        
        private bool оГРНИПFieldSpecified;
        
        private bool регистрационныйНомерТФОМСFieldSpecified;
        
        private bool кодПоОКВЭДFieldSpecified;
        
        private bool адресРегистрацииFieldSpecified;
        
        private bool телефонFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипФИО ФИОфизическогоЛица {
            get {
                return this.фИОфизическогоЛицаField;
            }
            set {
                this.фИОфизическогоЛицаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ИНН {
            get {
                return this.иННField;
            }
            set {
                this.иННField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ОГРНИП {
            get {
                return this.оГРНИПField;
            }
            set {
                this.оГРНИПField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string РегистрационныйНомерТФОМС {
            get {
                return this.регистрационныйНомерТФОМСField;
            }
            set {
                this.регистрационныйНомерТФОМСField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string КодПоОКВЭД {
            get {
                return this.кодПоОКВЭДField;
            }
            set {
                this.кодПоОКВЭДField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипАдресОбщий АдресРегистрации {
            get {
                return this.адресРегистрацииField;
            }
            set {
                this.адресРегистрацииField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Телефон {
            get {
                return this.телефонField;
            }
            set {
                this.телефонField = value;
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
        public bool ИННSpecified {
            get {
                return this.иННFieldSpecified;
            }
            set {
                this.иННFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОГРНИПSpecified {
            get {
                return this.оГРНИПFieldSpecified;
            }
            set {
                this.оГРНИПFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РегистрационныйНомерТФОМСSpecified {
            get {
                return this.регистрационныйНомерТФОМСFieldSpecified;
            }
            set {
                this.регистрационныйНомерТФОМСFieldSpecified = value;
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
        public bool АдресРегистрацииSpecified {
            get {
                return this.адресРегистрацииFieldSpecified;
            }
            set {
                this.адресРегистрацииFieldSpecified = value;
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипЮл {
        
        private string наименованиеОрганизацииField;
        
        private string иННField;
        
        private string кППField;
        
        private string оГРНField;
        
        private string кодПоОКАТОField;
        
        private string кодПоОКВЭДField;
        
        private string кодПоОКПОField;
        
        private string кодПоОКОПФField;
        
        private string кодПоОКФСField;
        
        private ТипАдресОбщий адресРегистрацииField;
        
        private string телефонField;
        
        private bool наименованиеОрганизацииFieldSpecified;
        
        private bool иННFieldSpecified;
        
        private bool кППFieldSpecified;
        
        private bool оГРНFieldSpecified;
        
        private bool кодПоОКАТОFieldSpecified;
        
        private bool кодПоОКВЭДFieldSpecified;
        
        private bool кодПоОКПОFieldSpecified;
        
        private bool кодПоОКОПФFieldSpecified;
        
        private bool кодПоОКФСFieldSpecified;
        
        private bool адресРегистрацииFieldSpecified;
        
        private bool телефонFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string НаименованиеОрганизации {
            get {
                return this.наименованиеОрганизацииField;
            }
            set {
                this.наименованиеОрганизацииField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ИНН {
            get {
                return this.иННField;
            }
            set {
                this.иННField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string КПП {
            get {
                return this.кППField;
            }
            set {
                this.кППField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ОГРН {
            get {
                return this.оГРНField;
            }
            set {
                this.оГРНField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string КодПоОКАТО {
            get {
                return this.кодПоОКАТОField;
            }
            set {
                this.кодПоОКАТОField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string КодПоОКВЭД {
            get {
                return this.кодПоОКВЭДField;
            }
            set {
                this.кодПоОКВЭДField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string КодПоОКПО {
            get {
                return this.кодПоОКПОField;
            }
            set {
                this.кодПоОКПОField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string КодПоОКОПФ {
            get {
                return this.кодПоОКОПФField;
            }
            set {
                this.кодПоОКОПФField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string КодПоОКФС {
            get {
                return this.кодПоОКФСField;
            }
            set {
                this.кодПоОКФСField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипАдресОбщий АдресРегистрации {
            get {
                return this.адресРегистрацииField;
            }
            set {
                this.адресРегистрацииField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Телефон {
            get {
                return this.телефонField;
            }
            set {
                this.телефонField = value;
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
        public bool ИННSpecified {
            get {
                return this.иННFieldSpecified;
            }
            set {
                this.иННFieldSpecified = value;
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
        public bool ОГРНSpecified {
            get {
                return this.оГРНFieldSpecified;
            }
            set {
                this.оГРНFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодПоОКАТОSpecified {
            get {
                return this.кодПоОКАТОFieldSpecified;
            }
            set {
                this.кодПоОКАТОFieldSpecified = value;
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
        public bool КодПоОКПОSpecified {
            get {
                return this.кодПоОКПОFieldSpecified;
            }
            set {
                this.кодПоОКПОFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодПоОКОПФSpecified {
            get {
                return this.кодПоОКОПФFieldSpecified;
            }
            set {
                this.кодПоОКОПФFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодПоОКФСSpecified {
            get {
                return this.кодПоОКФСFieldSpecified;
            }
            set {
                this.кодПоОКФСFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool АдресРегистрацииSpecified {
            get {
                return this.адресРегистрацииFieldSpecified;
            }
            set {
                this.адресРегистрацииFieldSpecified = value;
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
    }
}
