namespace LANBEREL.Pfr.LogicLayer.Entities.RSV{

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРаздел4СуммыДоначисленныхСтраховыхВзносов2013 {
        
        private ТипСуммаДоначисленныхВзносовЗаПериод2013[] суммаДоначисленныхВзносовЗаПериодField;
        
        private ТипИтогоДоначислено2013 итогоДоначисленоField;
        
        private bool суммаДоначисленныхВзносовЗаПериодFieldSpecified;
        
        private bool итогоДоначисленоFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("СуммаДоначисленныхВзносовЗаПериод", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоначисленныхВзносовЗаПериод2013[] СуммаДоначисленныхВзносовЗаПериод {
            get {
                return this.суммаДоначисленныхВзносовЗаПериодField;
            }
            set {
                this.суммаДоначисленныхВзносовЗаПериодField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипИтогоДоначислено2013 ИтогоДоначислено {
            get {
                return this.итогоДоначисленоField;
            }
            set {
                this.итогоДоначисленоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоначисленныхВзносовЗаПериодSpecified {
            get {
                return this.суммаДоначисленныхВзносовЗаПериодFieldSpecified;
            }
            set {
                this.суммаДоначисленныхВзносовЗаПериодFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтогоДоначисленоSpecified {
            get {
                return this.итогоДоначисленоFieldSpecified;
            }
            set {
                this.итогоДоначисленоFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипСуммаДоначисленныхВзносовЗаПериод2013 {
        
        private decimal номерППField;
        
        private int основаниеДляДоначисленияСВField;
        
        private string годField;
        
        private string месяцField;
        
        private ТипИтогоДоначислено2013 суммаДоначисленныхСтраховыхВзносовField;
        
        private bool номерППFieldSpecified;
        
        private bool основаниеДляДоначисленияСВFieldSpecified;
        
        private bool годFieldSpecified;
        
        private bool месяцFieldSpecified;
        
        private bool суммаДоначисленныхСтраховыхВзносовFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal НомерПП {
            get {
                return this.номерППField;
            }
            set {
                this.номерППField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int ОснованиеДляДоначисленияСВ {
            get {
                return this.основаниеДляДоначисленияСВField;
            }
            set {
                this.основаниеДляДоначисленияСВField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="gYear")]
        public string Год {
            get {
                return this.годField;
            }
            set {
                this.годField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Месяц {
            get {
                return this.месяцField;
            }
            set {
                this.месяцField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипИтогоДоначислено2013 СуммаДоначисленныхСтраховыхВзносов {
            get {
                return this.суммаДоначисленныхСтраховыхВзносовField;
            }
            set {
                this.суммаДоначисленныхСтраховыхВзносовField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерППSpecified {
            get {
                return this.номерППFieldSpecified;
            }
            set {
                this.номерППFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОснованиеДляДоначисленияСВSpecified {
            get {
                return this.основаниеДляДоначисленияСВFieldSpecified;
            }
            set {
                this.основаниеДляДоначисленияСВFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ГодSpecified {
            get {
                return this.годFieldSpecified;
            }
            set {
                this.годFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool МесяцSpecified {
            get {
                return this.месяцFieldSpecified;
            }
            set {
                this.месяцFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоначисленныхСтраховыхВзносовSpecified {
            get {
                return this.суммаДоначисленныхСтраховыхВзносовFieldSpecified;
            }
            set {
                this.суммаДоначисленныхСтраховыхВзносовFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипИтогоДоначислено2013 {
        
        private decimal оПСстраховаяЧастьField;
        
        private decimal оПСстраховаяЧастьСвышеПределаБазыField;
        
        private decimal оПСнакопительнаяЧастьField;
        
        private decimal оПСстраховаяЧастьПоДопТар1Field;
        
        private decimal оПСстраховаяЧастьПоДопТар2Field;
        
        private decimal страховыеВзносыОМСField;
        
        private bool оПСстраховаяЧастьFieldSpecified;
        
        private bool оПСстраховаяЧастьСвышеПределаБазыFieldSpecified;
        
        private bool оПСнакопительнаяЧастьFieldSpecified;
        
        private bool оПСстраховаяЧастьПоДопТар1FieldSpecified;
        
        private bool оПСстраховаяЧастьПоДопТар2FieldSpecified;
        
        private bool страховыеВзносыОМСFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСстраховаяЧасть {
            get {
                return this.оПСстраховаяЧастьField;
            }
            set {
                this.оПСстраховаяЧастьField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСстраховаяЧастьСвышеПределаБазы {
            get {
                return this.оПСстраховаяЧастьСвышеПределаБазыField;
            }
            set {
                this.оПСстраховаяЧастьСвышеПределаБазыField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСнакопительнаяЧасть {
            get {
                return this.оПСнакопительнаяЧастьField;
            }
            set {
                this.оПСнакопительнаяЧастьField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСстраховаяЧастьПоДопТар1 {
            get {
                return this.оПСстраховаяЧастьПоДопТар1Field;
            }
            set {
                this.оПСстраховаяЧастьПоДопТар1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСстраховаяЧастьПоДопТар2 {
            get {
                return this.оПСстраховаяЧастьПоДопТар2Field;
            }
            set {
                this.оПСстраховаяЧастьПоДопТар2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СтраховыеВзносыОМС {
            get {
                return this.страховыеВзносыОМСField;
            }
            set {
                this.страховыеВзносыОМСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОПСстраховаяЧастьSpecified {
            get {
                return this.оПСстраховаяЧастьFieldSpecified;
            }
            set {
                this.оПСстраховаяЧастьFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОПСстраховаяЧастьСвышеПределаБазыSpecified {
            get {
                return this.оПСстраховаяЧастьСвышеПределаБазыFieldSpecified;
            }
            set {
                this.оПСстраховаяЧастьСвышеПределаБазыFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОПСнакопительнаяЧастьSpecified {
            get {
                return this.оПСнакопительнаяЧастьFieldSpecified;
            }
            set {
                this.оПСнакопительнаяЧастьFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОПСстраховаяЧастьПоДопТар1Specified {
            get {
                return this.оПСстраховаяЧастьПоДопТар1FieldSpecified;
            }
            set {
                this.оПСстраховаяЧастьПоДопТар1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОПСстраховаяЧастьПоДопТар2Specified {
            get {
                return this.оПСстраховаяЧастьПоДопТар2FieldSpecified;
            }
            set {
                this.оПСстраховаяЧастьПоДопТар2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтраховыеВзносыОМСSpecified {
            get {
                return this.страховыеВзносыОМСFieldSpecified;
            }
            set {
                this.страховыеВзносыОМСFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРаздел5СведенияОВыплатахВпользуОбучающихся {
        
        private ulong количествоОбучающихсяField;
        
        private bool количествоОбучающихсяFieldSpecified;
        
        private ТипСведенияОбОбучающемся[] сведенияОбОбучающемсяField;
        
        private ТипРасчетСумм итогоВыплатField;

        private ТипСведенияИзРеестраМДОО сведенияИзРеестраМДООField;
        
        private bool сведенияОбОбучающемсяFieldSpecified;
        
        private bool итогоВыплатFieldSpecified;
        
        private bool сведенияИзРеестраМДООFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong КоличествоОбучающихся {
            get {
                return this.количествоОбучающихсяField;
            }
            set {
                this.количествоОбучающихсяField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоОбучающихсяSpecified {
            get {
                return this.количествоОбучающихсяFieldSpecified;
            }
            set {
                this.количествоОбучающихсяFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СведенияОбОбучающемся", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияОбОбучающемся[] СведенияОбОбучающемся {
            get {
                return this.сведенияОбОбучающемсяField;
            }
            set {
                this.сведенияОбОбучающемсяField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетСумм ИтогоВыплат {
            get {
                return this.итогоВыплатField;
            }
            set {
                this.итогоВыплатField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияИзРеестраМДОО СведенияИзРеестраМДОО {
            get {
                return this.сведенияИзРеестраМДООField;
            }
            set {
                this.сведенияИзРеестраМДООField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияОбОбучающемсяSpecified {
            get {
                return this.сведенияОбОбучающемсяFieldSpecified;
            }
            set {
                this.сведенияОбОбучающемсяFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтогоВыплатSpecified {
            get {
                return this.итогоВыплатFieldSpecified;
            }
            set {
                this.итогоВыплатFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияИзРеестраМДООSpecified {
            get {
                return this.сведенияИзРеестраМДООFieldSpecified;
            }
            set {
                this.сведенияИзРеестраМДООFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипСведенияОбОбучающемся {
        
        private decimal номерППField;
        
        private ТипФИО фИОField;
        
        private string номерСправкиОчленствеВстудОтрядеField;
        
        private string датаВыдачиСправкиОчленствеВстудОтрядеField;
        
        private string номерСправкиОбОчномОбученииField;
        
        private string датаВыдачиСправкиОбОчномОбученииField;
        
        private ТипРасчетСумм суммыВыплатИвознагражденийField;
        
        private bool номерППFieldSpecified;
        
        private bool фИОFieldSpecified;
        
        private bool номерСправкиОчленствеВстудОтрядеFieldSpecified;
        
        private bool датаВыдачиСправкиОчленствеВстудОтрядеFieldSpecified;
        
        private bool номерСправкиОбОчномОбученииFieldSpecified;
        
        private bool датаВыдачиСправкиОбОчномОбученииFieldSpecified;
        
        private bool суммыВыплатИвознагражденийFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal НомерПП {
            get {
                return this.номерППField;
            }
            set {
                this.номерППField = value;
            }
        }
        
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
        public string НомерСправкиОчленствеВстудОтряде {
            get {
                return this.номерСправкиОчленствеВстудОтрядеField;
            }
            set {
                this.номерСправкиОчленствеВстудОтрядеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ДатаВыдачиСправкиОчленствеВстудОтряде {
            get {
                return this.датаВыдачиСправкиОчленствеВстудОтрядеField;
            }
            set {
                this.датаВыдачиСправкиОчленствеВстудОтрядеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string НомерСправкиОбОчномОбучении {
            get {
                return this.номерСправкиОбОчномОбученииField;
            }
            set {
                this.номерСправкиОбОчномОбученииField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ДатаВыдачиСправкиОбОчномОбучении {
            get {
                return this.датаВыдачиСправкиОбОчномОбученииField;
            }
            set {
                this.датаВыдачиСправкиОбОчномОбученииField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетСумм СуммыВыплатИвознаграждений {
            get {
                return this.суммыВыплатИвознагражденийField;
            }
            set {
                this.суммыВыплатИвознагражденийField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерППSpecified {
            get {
                return this.номерППFieldSpecified;
            }
            set {
                this.номерППFieldSpecified = value;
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
        public bool НомерСправкиОчленствеВстудОтрядеSpecified {
            get {
                return this.номерСправкиОчленствеВстудОтрядеFieldSpecified;
            }
            set {
                this.номерСправкиОчленствеВстудОтрядеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДатаВыдачиСправкиОчленствеВстудОтрядеSpecified {
            get {
                return this.датаВыдачиСправкиОчленствеВстудОтрядеFieldSpecified;
            }
            set {
                this.датаВыдачиСправкиОчленствеВстудОтрядеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерСправкиОбОчномОбученииSpecified {
            get {
                return this.номерСправкиОбОчномОбученииFieldSpecified;
            }
            set {
                this.номерСправкиОбОчномОбученииFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДатаВыдачиСправкиОбОчномОбученииSpecified {
            get {
                return this.датаВыдачиСправкиОбОчномОбученииFieldSpecified;
            }
            set {
                this.датаВыдачиСправкиОбОчномОбученииFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммыВыплатИвознагражденийSpecified {
            get {
                return this.суммыВыплатИвознагражденийFieldSpecified;
            }
            set {
                this.суммыВыплатИвознагражденийFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипСведенияИзРеестраМДОО {
        
        private string кодСтрокиField;
        
        private ТипРеквизитыЗаписиВреестре[] реквизитыЗаписиВреестреField;
        
        private bool кодСтрокиFieldSpecified;
        
        private bool реквизитыЗаписиВреестреFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("РеквизитыЗаписиВреестре", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРеквизитыЗаписиВреестре[] РеквизитыЗаписиВреестре {
            get {
                return this.реквизитыЗаписиВреестреField;
            }
            set {
                this.реквизитыЗаписиВреестреField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодСтрокиSpecified {
            get {
                return this.кодСтрокиFieldSpecified;
            }
            set {
                this.кодСтрокиFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РеквизитыЗаписиВреестреSpecified {
            get {
                return this.реквизитыЗаписиВреестреFieldSpecified;
            }
            set {
                this.реквизитыЗаписиВреестреFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРеквизитыЗаписиВреестре {
        
        private string датаЗаписиВреестреField;
        
        private string номерЗаписиВреестреField;
        
        private bool датаЗаписиВреестреFieldSpecified;
        
        private bool номерЗаписиВреестреFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ДатаЗаписиВреестре {
            get {
                return this.датаЗаписиВреестреField;
            }
            set {
                this.датаЗаписиВреестреField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string НомерЗаписиВреестре {
            get {
                return this.номерЗаписиВреестреField;
            }
            set {
                this.номерЗаписиВреестреField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДатаЗаписиВреестреSpecified {
            get {
                return this.датаЗаписиВреестреFieldSpecified;
            }
            set {
                this.датаЗаписиВреестреFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерЗаписиВреестреSpecified {
            get {
                return this.номерЗаписиВреестреFieldSpecified;
            }
            set {
                this.номерЗаписиВреестреFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРасчетСтраховыхВзносовПоПониженномуТарифу {
        
        private ТипРасчетПоТарифу расчетПоВыплатамРаботникамИнвалидамField;
        
        private ТипНачисленоСтраховыхВзносовПоТарифу начисленоСтраховыхВзносовВпользуРаботниковИнвалидовField;
        
        private ТипРасчетПоТарифу расчетПоВыплатамРаботникамЕНВДField;
        
        private ТипНачисленоСтраховыхВзносовПоТарифу начисленоСтраховыхВзносовВпользуРаботниковЕНВДField;
        
        private bool расчетПоВыплатамРаботникамИнвалидамFieldSpecified;
        
        private bool начисленоСтраховыхВзносовВпользуРаботниковИнвалидовFieldSpecified;
        
        private bool расчетПоВыплатамРаботникамЕНВДFieldSpecified;
        
        private bool начисленоСтраховыхВзносовВпользуРаботниковЕНВДFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоТарифу РасчетПоВыплатамРаботникамИнвалидам {
            get {
                return this.расчетПоВыплатамРаботникамИнвалидамField;
            }
            set {
                this.расчетПоВыплатамРаботникамИнвалидамField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипНачисленоСтраховыхВзносовПоТарифу НачисленоСтраховыхВзносовВпользуРаботниковИнвалидов {
            get {
                return this.начисленоСтраховыхВзносовВпользуРаботниковИнвалидовField;
            }
            set {
                this.начисленоСтраховыхВзносовВпользуРаботниковИнвалидовField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоТарифу РасчетПоВыплатамРаботникамЕНВД {
            get {
                return this.расчетПоВыплатамРаботникамЕНВДField;
            }
            set {
                this.расчетПоВыплатамРаботникамЕНВДField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипНачисленоСтраховыхВзносовПоТарифу НачисленоСтраховыхВзносовВпользуРаботниковЕНВД {
            get {
                return this.начисленоСтраховыхВзносовВпользуРаботниковЕНВДField;
            }
            set {
                this.начисленоСтраховыхВзносовВпользуРаботниковЕНВДField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасчетПоВыплатамРаботникамИнвалидамSpecified {
            get {
                return this.расчетПоВыплатамРаботникамИнвалидамFieldSpecified;
            }
            set {
                this.расчетПоВыплатамРаботникамИнвалидамFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоСтраховыхВзносовВпользуРаботниковИнвалидовSpecified {
            get {
                return this.начисленоСтраховыхВзносовВпользуРаботниковИнвалидовFieldSpecified;
            }
            set {
                this.начисленоСтраховыхВзносовВпользуРаботниковИнвалидовFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасчетПоВыплатамРаботникамЕНВДSpecified {
            get {
                return this.расчетПоВыплатамРаботникамЕНВДFieldSpecified;
            }
            set {
                this.расчетПоВыплатамРаботникамЕНВДFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоСтраховыхВзносовВпользуРаботниковЕНВДSpecified {
            get {
                return this.начисленоСтраховыхВзносовВпользуРаботниковЕНВДFieldSpecified;
            }
            set {
                this.начисленоСтраховыхВзносовВпользуРаботниковЕНВДFieldSpecified = value;
            }
        }
    }
}
