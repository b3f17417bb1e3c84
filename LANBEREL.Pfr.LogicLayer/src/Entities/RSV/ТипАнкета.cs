namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public partial class ТипАнкета {
    
        private ТипФИО фИОField;
        
        private ТипПол полField;
        
        private object itemField;
        
        private ТипМестоРождения местоРожденияField;
        
        private string гражданствоField;
        
        private ТипАдресОбщий адресРегистрацииField;
        
        private ТипАдресОбщий адресФактическийField;
        
        private string телефонField;
        
        private bool фИОFieldSpecified;
        
        private bool полFieldSpecified;
        
        private bool itemFieldSpecified;
        
        private bool местоРожденияFieldSpecified;
        
        private bool гражданствоFieldSpecified;
        
        private bool адресРегистрацииFieldSpecified;
        
        private bool адресФактическийFieldSpecified;
        
        private bool телефонFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипФИО ФИО {
            get {
                return this.фИОField;
            }
            set {
                this.фИОField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПол Пол {
            get {
                return this.полField;
            }
            set {
                this.полField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ДатаРождения", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("ДатаРожденияОсобая", typeof(ТипДатаОсобая), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипМестоРождения МестоРождения {
            get {
                return this.местоРожденияField;
            }
            set {
                this.местоРожденияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Гражданство {
            get {
                return this.гражданствоField;
            }
            set {
                this.гражданствоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипАдресОбщий АдресРегистрации {
            get {
                return this.адресРегистрацииField;
            }
            set {
                this.адресРегистрацииField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипАдресОбщий АдресФактический {
            get {
                return this.адресФактическийField;
            }
            set {
                this.адресФактическийField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Телефон {
            get {
                return this.телефонField;
            }
            set {
                this.телефонField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ФИОSpecified {
            get {
                return this.фИОFieldSpecified;
            }
            set {
                this.фИОFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПолSpecified {
            get {
                return this.полFieldSpecified;
            }
            set {
                this.полFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemSpecified {
            get {
                return this.itemFieldSpecified;
            }
            set {
                this.itemFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool МестоРожденияSpecified {
            get {
                return this.местоРожденияFieldSpecified;
            }
            set {
                this.местоРожденияFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ГражданствоSpecified {
            get {
                return this.гражданствоFieldSpecified;
            }
            set {
                this.гражданствоFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool АдресРегистрацииSpecified {
            get {
                return this.адресРегистрацииFieldSpecified;
            }
            set {
                this.адресРегистрацииFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool АдресФактическийSpecified {
            get {
                return this.адресФактическийFieldSpecified;
            }
            set {
                this.адресФактическийFieldSpecified = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public partial class ТипАнкетаН {
    
        private ТипФИОН фИОField;
        
        private ТипПол полField;
        
        private bool полFieldSpecified;
        
        private object itemField;
        
        private ТипМестоРождения местоРожденияField;
        
        private string гражданствоField;
        
        private ТипАдресОбщий адресРегистрацииField;
        
        private ТипАдресОбщий адресФактическийField;
        
        private string телефонField;
        
        private bool фИОFieldSpecified;
        
        private bool itemFieldSpecified;
        
        private bool местоРожденияFieldSpecified;
        
        private bool гражданствоFieldSpecified;
        
        private bool адресРегистрацииFieldSpecified;
        
        private bool адресФактическийFieldSpecified;
        
        private bool телефонFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипФИОН ФИО {
            get {
                return this.фИОField;
            }
            set {
                this.фИОField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПол Пол {
            get {
                return this.полField;
            }
            set {
                this.полField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПолSpecified {
            get {
                return this.полFieldSpecified;
            }
            set {
                this.полFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ДатаРождения", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("ДатаРожденияОсобая", typeof(ТипДатаОсобая), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипМестоРождения МестоРождения {
            get {
                return this.местоРожденияField;
            }
            set {
                this.местоРожденияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Гражданство {
            get {
                return this.гражданствоField;
            }
            set {
                this.гражданствоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипАдресОбщий АдресРегистрации {
            get {
                return this.адресРегистрацииField;
            }
            set {
                this.адресРегистрацииField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипАдресОбщий АдресФактический {
            get {
                return this.адресФактическийField;
            }
            set {
                this.адресФактическийField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Телефон {
            get {
                return this.телефонField;
            }
            set {
                this.телефонField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ФИОSpecified {
            get {
                return this.фИОFieldSpecified;
            }
            set {
                this.фИОFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemSpecified {
            get {
                return this.itemFieldSpecified;
            }
            set {
                this.itemFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool МестоРожденияSpecified {
            get {
                return this.местоРожденияFieldSpecified;
            }
            set {
                this.местоРожденияFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ГражданствоSpecified {
            get {
                return this.гражданствоFieldSpecified;
            }
            set {
                this.гражданствоFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool АдресРегистрацииSpecified {
            get {
                return this.адресРегистрацииFieldSpecified;
            }
            set {
                this.адресРегистрацииFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool АдресФактическийSpecified {
            get {
                return this.адресФактическийFieldSpecified;
            }
            set {
                this.адресФактическийFieldSpecified = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public partial class ТипСотрудникПодразделения {
    
        private ulong кодПодразделенияField;
        
        private bool кодПодразделенияFieldSpecified;
        
        private string табельныйНомерField;
        
        private bool табельныйНомерFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong КодПодразделения {
            get {
                return this.кодПодразделенияField;
            }
            set {
                this.кодПодразделенияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодПодразделенияSpecified {
            get {
                return this.кодПодразделенияFieldSpecified;
            }
            set {
                this.кодПодразделенияFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ТабельныйНомер {
            get {
                return this.табельныйНомерField;
            }
            set {
                this.табельныйНомерField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ТабельныйНомерSpecified {
            get {
                return this.табельныйНомерFieldSpecified;
            }
            set {
                this.табельныйНомерFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public partial class ТипРеквизитыСертификата {
    
        private string серияСертификатаField;
        
        private ulong номерСертификатаField;
        
        private string датаВыдачиСертификатаField;
        
        private bool серияСертификатаFieldSpecified;
        
        private bool номерСертификатаFieldSpecified;
        
        private bool датаВыдачиСертификатаFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string СерияСертификата {
            get {
                return this.серияСертификатаField;
            }
            set {
                this.серияСертификатаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong НомерСертификата {
            get {
                return this.номерСертификатаField;
            }
            set {
                this.номерСертификатаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ДатаВыдачиСертификата {
            get {
                return this.датаВыдачиСертификатаField;
            }
            set {
                this.датаВыдачиСертификатаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СерияСертификатаSpecified {
            get {
                return this.серияСертификатаFieldSpecified;
            }
            set {
                this.серияСертификатаFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерСертификатаSpecified {
            get {
                return this.номерСертификатаFieldSpecified;
            }
            set {
                this.номерСертификатаFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДатаВыдачиСертификатаSpecified {
            get {
                return this.датаВыдачиСертификатаFieldSpecified;
            }
            set {
                this.датаВыдачиСертификатаFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public partial class ТипРеквизитыРешения {
    
        private string наименованиеТерриториальногоОрганаПФРField;
        
        private ulong кодПодразделенияField;
        
        private string номерРешенияField;
        
        private string датаРешенияField;
        
        private bool наименованиеТерриториальногоОрганаПФРFieldSpecified;
        
        private bool кодПодразделенияFieldSpecified;
        
        private bool номерРешенияFieldSpecified;
        
        private bool датаРешенияFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string НаименованиеТерриториальногоОрганаПФР {
            get {
                return this.наименованиеТерриториальногоОрганаПФРField;
            }
            set {
                this.наименованиеТерриториальногоОрганаПФРField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong КодПодразделения {
            get {
                return this.кодПодразделенияField;
            }
            set {
                this.кодПодразделенияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string НомерРешения {
            get {
                return this.номерРешенияField;
            }
            set {
                this.номерРешенияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ДатаРешения {
            get {
                return this.датаРешенияField;
            }
            set {
                this.датаРешенияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НаименованиеТерриториальногоОрганаПФРSpecified {
            get {
                return this.наименованиеТерриториальногоОрганаПФРFieldSpecified;
            }
            set {
                this.наименованиеТерриториальногоОрганаПФРFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодПодразделенияSpecified {
            get {
                return this.кодПодразделенияFieldSpecified;
            }
            set {
                this.кодПодразделенияFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерРешенияSpecified {
            get {
                return this.номерРешенияFieldSpecified;
            }
            set {
                this.номерРешенияFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДатаРешенияSpecified {
            get {
                return this.датаРешенияFieldSpecified;
            }
            set {
                this.датаРешенияFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public partial class ТипСистемныйНомер {
    
        private ulong кодПодразделенияField;
        
        private ulong входящийНомерField;
        
        private string номерВпачкеField;
        
        private string экземплярField;
        
        private bool кодПодразделенияFieldSpecified;
        
        private bool входящийНомерFieldSpecified;
        
        private bool номерВпачкеFieldSpecified;
        
        private bool экземплярFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong КодПодразделения {
            get {
                return this.кодПодразделенияField;
            }
            set {
                this.кодПодразделенияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong ВходящийНомер {
            get {
                return this.входящийНомерField;
            }
            set {
                this.входящийНомерField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string НомерВпачке {
            get {
                return this.номерВпачкеField;
            }
            set {
                this.номерВпачкеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Экземпляр {
            get {
                return this.экземплярField;
            }
            set {
                this.экземплярField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодПодразделенияSpecified {
            get {
                return this.кодПодразделенияFieldSpecified;
            }
            set {
                this.кодПодразделенияFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВходящийНомерSpecified {
            get {
                return this.входящийНомерFieldSpecified;
            }
            set {
                this.входящийНомерFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерВпачкеSpecified {
            get {
                return this.номерВпачкеFieldSpecified;
            }
            set {
                this.номерВпачкеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ЭкземплярSpecified {
            get {
                return this.экземплярFieldSpecified;
            }
            set {
                this.экземплярFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public partial class ТипСтажевыйПериод2015 {
    
        private string номерСтрокиField;
        
        private string датаНачалаПериодаField;
        
        private string датаКонцаПериодаField;
        
        private string количествоЛьготныхСоставляющихField;
        
        private ТипЛьготныйСтажСПВ2015[] льготныйСтажField;
        
        private bool номерСтрокиFieldSpecified;
        
        private bool датаНачалаПериодаFieldSpecified;
        
        private bool датаКонцаПериодаFieldSpecified;
        
        private bool количествоЛьготныхСоставляющихFieldSpecified;
        
        private bool льготныйСтажFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string НомерСтроки {
            get {
                return this.номерСтрокиField;
            }
            set {
                this.номерСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ДатаНачалаПериода {
            get {
                return this.датаНачалаПериодаField;
            }
            set {
                this.датаНачалаПериодаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ДатаКонцаПериода {
            get {
                return this.датаКонцаПериодаField;
            }
            set {
                this.датаКонцаПериодаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КоличествоЛьготныхСоставляющих {
            get {
                return this.количествоЛьготныхСоставляющихField;
            }
            set {
                this.количествоЛьготныхСоставляющихField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ЛьготныйСтаж", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипЛьготныйСтажСПВ2015[] ЛьготныйСтаж {
            get {
                return this.льготныйСтажField;
            }
            set {
                this.льготныйСтажField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерСтрокиSpecified {
            get {
                return this.номерСтрокиFieldSpecified;
            }
            set {
                this.номерСтрокиFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДатаНачалаПериодаSpecified {
            get {
                return this.датаНачалаПериодаFieldSpecified;
            }
            set {
                this.датаНачалаПериодаFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДатаКонцаПериодаSpecified {
            get {
                return this.датаКонцаПериодаFieldSpecified;
            }
            set {
                this.датаКонцаПериодаFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоЛьготныхСоставляющихSpecified {
            get {
                return this.количествоЛьготныхСоставляющихFieldSpecified;
            }
            set {
                this.количествоЛьготныхСоставляющихFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ЛьготныйСтажSpecified {
            get {
                return this.льготныйСтажFieldSpecified;
            }
            set {
                this.льготныйСтажFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public partial class ТипЛьготныйСтажСПВ2015 {
    
        private string номерСтрокиField;
        
        private ТипОсобенностиУчетаСПВ2015 особенностиУчетаField;
        
        private bool номерСтрокиFieldSpecified;
        
        private bool особенностиУчетаFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string НомерСтроки {
            get {
                return this.номерСтрокиField;
            }
            set {
                this.номерСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипОсобенностиУчетаСПВ2015 ОсобенностиУчета {
            get {
                return this.особенностиУчетаField;
            }
            set {
                this.особенностиУчетаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерСтрокиSpecified {
            get {
                return this.номерСтрокиFieldSpecified;
            }
            set {
                this.номерСтрокиFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОсобенностиУчетаSpecified {
            get {
                return this.особенностиУчетаFieldSpecified;
            }
            set {
                this.особенностиУчетаFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public partial class ТипОсобенностиУчетаСПВ2015 {
    
        private ТипТерриториальныеУсловияСПВ2015 территориальныеУсловияField;
        
        private ТипОсобыеУсловияТрудаСПВ2015 особыеУсловияТрудаField;
        
        private ТипИсчисляемыйСтажСПВ исчисляемыйСтажField;
        
        private ТипДекретДетиСПВ декретДетиField;
        
        private bool декретДетиFieldSpecified;
        
        private ТипВыслугаЛетСПВ2015 выслугаЛетField;
        
        private bool территориальныеУсловияFieldSpecified;
        
        private bool особыеУсловияТрудаFieldSpecified;
        
        private bool исчисляемыйСтажFieldSpecified;
        
        private bool выслугаЛетFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипТерриториальныеУсловияСПВ2015 ТерриториальныеУсловия {
            get {
                return this.территориальныеУсловияField;
            }
            set {
                this.территориальныеУсловияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипОсобыеУсловияТрудаСПВ2015 ОсобыеУсловияТруда {
            get {
                return this.особыеУсловияТрудаField;
            }
            set {
                this.особыеУсловияТрудаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипИсчисляемыйСтажСПВ ИсчисляемыйСтаж {
            get {
                return this.исчисляемыйСтажField;
            }
            set {
                this.исчисляемыйСтажField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДекретДетиСПВ ДекретДети {
            get {
                return this.декретДетиField;
            }
            set {
                this.декретДетиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДекретДетиSpecified {
            get {
                return this.декретДетиFieldSpecified;
            }
            set {
                this.декретДетиFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипВыслугаЛетСПВ2015 ВыслугаЛет {
            get {
                return this.выслугаЛетField;
            }
            set {
                this.выслугаЛетField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ТерриториальныеУсловияSpecified {
            get {
                return this.территориальныеУсловияFieldSpecified;
            }
            set {
                this.территориальныеУсловияFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОсобыеУсловияТрудаSpecified {
            get {
                return this.особыеУсловияТрудаFieldSpecified;
            }
            set {
                this.особыеУсловияТрудаFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИсчисляемыйСтажSpecified {
            get {
                return this.исчисляемыйСтажFieldSpecified;
            }
            set {
                this.исчисляемыйСтажFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВыслугаЛетSpecified {
            get {
                return this.выслугаЛетFieldSpecified;
            }
            set {
                this.выслугаЛетFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public partial class ТипТерриториальныеУсловияСПВ2015 {
    
        private ТипТерриториальныеУсловияСПВ2015ОснованиеТУ основаниеТУField;
        
        private decimal коэффициентField;
        
        private bool коэффициентFieldSpecified;
        
        private bool основаниеТУFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипТерриториальныеУсловияСПВ2015ОснованиеТУ ОснованиеТУ {
            get {
                return this.основаниеТУField;
            }
            set {
                this.основаниеТУField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Коэффициент {
            get {
                return this.коэффициентField;
            }
            set {
                this.коэффициентField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоэффициентSpecified {
            get {
                return this.коэффициентFieldSpecified;
            }
            set {
                this.коэффициентFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОснованиеТУSpecified {
            get {
                return this.основаниеТУFieldSpecified;
            }
            set {
                this.основаниеТУFieldSpecified = value;
            }
        }
    }
}
