namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипСведенияОработникеИнвалиде2013 {
        
        private ulong номерППField;
        
        private ТипФИО фИОField;
        
        private ТипСведенияИзСправки[] сведенияИзСправкиField;
        
        private ТипРасчетСумм суммыВыплатИвознагражденийField;
        
        private bool номерППFieldSpecified;
        
        private bool фИОFieldSpecified;
        
        private bool сведенияИзСправкиFieldSpecified;
        
        private bool суммыВыплатИвознагражденийFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong НомерПП {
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
        
        [System.Xml.Serialization.XmlElementAttribute("СведенияИзСправки", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияИзСправки[] СведенияИзСправки {
            get {
                return this.сведенияИзСправкиField;
            }
            set {
                this.сведенияИзСправкиField = value;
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
        public bool СведенияИзСправкиSpecified {
            get {
                return this.сведенияИзСправкиFieldSpecified;
            }
            set {
                this.сведенияИзСправкиFieldSpecified = value;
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

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипСведенияИзСправки {
        
        private string датаВыдачиСправкиField;
        
        private string датаОкончанияДействияField;
        
        private bool датаВыдачиСправкиFieldSpecified;
        
        private bool датаОкончанияДействияFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ДатаВыдачиСправки {
            get {
                return this.датаВыдачиСправкиField;
            }
            set {
                this.датаВыдачиСправкиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ДатаОкончанияДействия {
            get {
                return this.датаОкончанияДействияField;
            }
            set {
                this.датаОкончанияДействияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДатаВыдачиСправкиSpecified {
            get {
                return this.датаВыдачиСправкиFieldSpecified;
            }
            set {
                this.датаВыдачиСправкиFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДатаОкончанияДействияSpecified {
            get {
                return this.датаОкончанияДействияFieldSpecified;
            }
            set {
                this.датаОкончанияДействияFieldSpecified = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипДляОбщественныхОрганизацийИнвалидов {
        
        private ТипПоказательЧисленность численностьЧленовОрганизацииField;
        
        private ТипПоказательЧисленность численностьИнвалидовField;
        
        private ТипПоказательУдельныйВес удельныйВесЧисленностиField;
        
        private bool численностьЧленовОрганизацииFieldSpecified;
        
        private bool численностьИнвалидовFieldSpecified;
        
        private bool удельныйВесЧисленностиFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательЧисленность ЧисленностьЧленовОрганизации {
            get {
                return this.численностьЧленовОрганизацииField;
            }
            set {
                this.численностьЧленовОрганизацииField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательЧисленность ЧисленностьИнвалидов {
            get {
                return this.численностьИнвалидовField;
            }
            set {
                this.численностьИнвалидовField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательУдельныйВес УдельныйВесЧисленности {
            get {
                return this.удельныйВесЧисленностиField;
            }
            set {
                this.удельныйВесЧисленностиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ЧисленностьЧленовОрганизацииSpecified {
            get {
                return this.численностьЧленовОрганизацииFieldSpecified;
            }
            set {
                this.численностьЧленовОрганизацииFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ЧисленностьИнвалидовSpecified {
            get {
                return this.численностьИнвалидовFieldSpecified;
            }
            set {
                this.численностьИнвалидовFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УдельныйВесЧисленностиSpecified {
            get {
                return this.удельныйВесЧисленностиFieldSpecified;
            }
            set {
                this.удельныйВесЧисленностиFieldSpecified = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидов {
        
        private ТипПоказательЧисленность среднесписочнаяЧисленностьField;
        
        private ТипПоказательЧисленность среднесписочнаяЧисленностьИнвалидовField;
        
        private ТипПоказательУдельныйВес удельныйВесЧисленностиField;
        
        private ТипПоказательРасчетСумм фондОплатыТрудаField;
        
        private ТипПоказательРасчетСумм зарплатаИнвалидовField;
        
        private ТипПоказательУдельныйВес удельныйВесЗарплатыИнвалидовField;
        
        private bool среднесписочнаяЧисленностьFieldSpecified;
        
        private bool среднесписочнаяЧисленностьИнвалидовFieldSpecified;
        
        private bool удельныйВесЧисленностиFieldSpecified;
        
        private bool фондОплатыТрудаFieldSpecified;
        
        private bool зарплатаИнвалидовFieldSpecified;
        
        private bool удельныйВесЗарплатыИнвалидовFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательЧисленность СреднесписочнаяЧисленность {
            get {
                return this.среднесписочнаяЧисленностьField;
            }
            set {
                this.среднесписочнаяЧисленностьField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательЧисленность СреднесписочнаяЧисленностьИнвалидов {
            get {
                return this.среднесписочнаяЧисленностьИнвалидовField;
            }
            set {
                this.среднесписочнаяЧисленностьИнвалидовField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательУдельныйВес УдельныйВесЧисленности {
            get {
                return this.удельныйВесЧисленностиField;
            }
            set {
                this.удельныйВесЧисленностиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм ФондОплатыТруда {
            get {
                return this.фондОплатыТрудаField;
            }
            set {
                this.фондОплатыТрудаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм ЗарплатаИнвалидов {
            get {
                return this.зарплатаИнвалидовField;
            }
            set {
                this.зарплатаИнвалидовField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательУдельныйВес УдельныйВесЗарплатыИнвалидов {
            get {
                return this.удельныйВесЗарплатыИнвалидовField;
            }
            set {
                this.удельныйВесЗарплатыИнвалидовField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СреднесписочнаяЧисленностьSpecified {
            get {
                return this.среднесписочнаяЧисленностьFieldSpecified;
            }
            set {
                this.среднесписочнаяЧисленностьFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СреднесписочнаяЧисленностьИнвалидовSpecified {
            get {
                return this.среднесписочнаяЧисленностьИнвалидовFieldSpecified;
            }
            set {
                this.среднесписочнаяЧисленностьИнвалидовFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УдельныйВесЧисленностиSpecified {
            get {
                return this.удельныйВесЧисленностиFieldSpecified;
            }
            set {
                this.удельныйВесЧисленностиFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ФондОплатыТрудаSpecified {
            get {
                return this.фондОплатыТрудаFieldSpecified;
            }
            set {
                this.фондОплатыТрудаFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ЗарплатаИнвалидовSpecified {
            get {
                return this.зарплатаИнвалидовFieldSpecified;
            }
            set {
                this.зарплатаИнвалидовFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УдельныйВесЗарплатыИнвалидовSpecified {
            get {
                return this.удельныйВесЗарплатыИнвалидовFieldSpecified;
            }
            set {
                this.удельныйВесЗарплатыИнвалидовFieldSpecified = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипСуммаДоходаПоСтатье248НКвсего {
        
        private string кодСтрокиField;
        
        private decimal суммаДоходаField;
        
        private bool кодСтрокиFieldSpecified;
        
        private bool суммаДоходаFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаДохода {
            get {
                return this.суммаДоходаField;
            }
            set {
                this.суммаДоходаField = value;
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
        public bool СуммаДоходаSpecified {
            get {
                return this.суммаДоходаFieldSpecified;
            }
            set {
                this.суммаДоходаFieldSpecified = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипДоляДоходаПоСтатье57 {
        
        private string кодСтрокиField;
        
        private decimal доляДоходаField;
        
        private bool кодСтрокиFieldSpecified;
        
        private bool доляДоходаFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоляДохода {
            get {
                return this.доляДоходаField;
            }
            set {
                this.доляДоходаField = value;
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
        public bool ДоляДоходаSpecified {
            get {
                return this.доляДоходаFieldSpecified;
            }
            set {
                this.доляДоходаFieldSpecified = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипСредняяЧисленностьРаботников {
        
        private string кодСтрокиField;
        
        private ulong количествоЗЛField;
        
        private bool кодСтрокиFieldSpecified;
        
        private bool количествоЗЛFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong КоличествоЗЛ {
            get {
                return this.количествоЗЛField;
            }
            set {
                this.количествоЗЛField = value;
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
        public bool КоличествоЗЛSpecified {
            get {
                return this.количествоЗЛFieldSpecified;
            }
            set {
                this.количествоЗЛFieldSpecified = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипСведенияОвыпискеИзРеестраИТорганизаций {
        
        private string кодСтрокиField;
        
        private string датаЗаписиВреестреField;
        
        private string номерЗаписиВреестреField;
        
        private bool кодСтрокиFieldSpecified;
        
        private bool датаЗаписиВреестреFieldSpecified;
        
        private bool номерЗаписиВреестреFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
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
        public bool КодСтрокиSpecified {
            get {
                return this.кодСтрокиFieldSpecified;
            }
            set {
                this.кодСтрокиFieldSpecified = value;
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
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРасчетСоответствияУсловийНаПравоПримененияПониженногоТарифаПоСтатье57 {
        
        private ТипСуммаДоходаПоСтатье248НКвсего суммаДоходаПоСтатье248НКвсегоField;
        
        private ТипСуммаДоходаПоСтатье248НКвсего суммаДоходаПоСтатье57ИзНихField;
        
        private ТипДоляДоходаПоСтатье57 доляДоходаПоСтатье57Field;
        
        private ТипСредняяЧисленностьРаботников средняяЧисленностьРаботниковField;
        
        private ТипСведенияОвыпискеИзРеестраИТорганизаций сведенияОвыпискеИзРеестраИТорганизацийField;
        
        private bool суммаДоходаПоСтатье248НКвсегоFieldSpecified;
        
        private bool суммаДоходаПоСтатье57ИзНихFieldSpecified;
        
        private bool доляДоходаПоСтатье57FieldSpecified;
        
        private bool средняяЧисленностьРаботниковFieldSpecified;
        
        private bool сведенияОвыпискеИзРеестраИТорганизацийFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоходаПоСтатье248НКвсего СуммаДоходаПоСтатье248НКвсего {
            get {
                return this.суммаДоходаПоСтатье248НКвсегоField;
            }
            set {
                this.суммаДоходаПоСтатье248НКвсегоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоходаПоСтатье248НКвсего СуммаДоходаПоСтатье57ИзНих {
            get {
                return this.суммаДоходаПоСтатье57ИзНихField;
            }
            set {
                this.суммаДоходаПоСтатье57ИзНихField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДоляДоходаПоСтатье57 ДоляДоходаПоСтатье57 {
            get {
                return this.доляДоходаПоСтатье57Field;
            }
            set {
                this.доляДоходаПоСтатье57Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСредняяЧисленностьРаботников СредняяЧисленностьРаботников {
            get {
                return this.средняяЧисленностьРаботниковField;
            }
            set {
                this.средняяЧисленностьРаботниковField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияОвыпискеИзРеестраИТорганизаций СведенияОвыпискеИзРеестраИТорганизаций {
            get {
                return this.сведенияОвыпискеИзРеестраИТорганизацийField;
            }
            set {
                this.сведенияОвыпискеИзРеестраИТорганизацийField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходаПоСтатье248НКвсегоSpecified {
            get {
                return this.суммаДоходаПоСтатье248НКвсегоFieldSpecified;
            }
            set {
                this.суммаДоходаПоСтатье248НКвсегоFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходаПоСтатье57ИзНихSpecified {
            get {
                return this.суммаДоходаПоСтатье57ИзНихFieldSpecified;
            }
            set {
                this.суммаДоходаПоСтатье57ИзНихFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоляДоходаПоСтатье57Specified {
            get {
                return this.доляДоходаПоСтатье57FieldSpecified;
            }
            set {
                this.доляДоходаПоСтатье57FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СредняяЧисленностьРаботниковSpecified {
            get {
                return this.средняяЧисленностьРаботниковFieldSpecified;
            }
            set {
                this.средняяЧисленностьРаботниковFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияОвыпискеИзРеестраИТорганизацийSpecified {
            get {
                return this.сведенияОвыпискеИзРеестраИТорганизацийFieldSpecified;
            }
            set {
                this.сведенияОвыпискеИзРеестраИТорганизацийFieldSpecified = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРасчетСоответствияУсловийНаПравоПримененияПонижТарифаОтдКатегориямиПлательщиковУСН {
        
        private ТипСуммаДоходаПоСтатье248НКвсего суммаДоходаПоСтатье346_15НКвсегоField;
        
        private ТипСуммаДоходаПоСтатье248НКвсего суммаДоходаПоСтатье58ИзНихField;
        
        private ТипДоляДоходаПоСтатье57 доляДоходаПоСтатье58Field;
        
        private bool суммаДоходаПоСтатье346_15НКвсегоFieldSpecified;
        
        private bool суммаДоходаПоСтатье58ИзНихFieldSpecified;
        
        private bool доляДоходаПоСтатье58FieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоходаПоСтатье248НКвсего СуммаДоходаПоСтатье346_15НКвсего {
            get {
                return this.суммаДоходаПоСтатье346_15НКвсегоField;
            }
            set {
                this.суммаДоходаПоСтатье346_15НКвсегоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоходаПоСтатье248НКвсего СуммаДоходаПоСтатье58ИзНих {
            get {
                return this.суммаДоходаПоСтатье58ИзНихField;
            }
            set {
                this.суммаДоходаПоСтатье58ИзНихField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДоляДоходаПоСтатье57 ДоляДоходаПоСтатье58 {
            get {
                return this.доляДоходаПоСтатье58Field;
            }
            set {
                this.доляДоходаПоСтатье58Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходаПоСтатье346_15НКвсегоSpecified {
            get {
                return this.суммаДоходаПоСтатье346_15НКвсегоFieldSpecified;
            }
            set {
                this.суммаДоходаПоСтатье346_15НКвсегоFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходаПоСтатье58ИзНихSpecified {
            get {
                return this.суммаДоходаПоСтатье58ИзНихFieldSpecified;
            }
            set {
                this.суммаДоходаПоСтатье58ИзНихFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоляДоходаПоСтатье58Specified {
            get {
                return this.доляДоходаПоСтатье58FieldSpecified;
            }
            set {
                this.доляДоходаПоСтатье58FieldSpecified = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРасчетСоответствияУсловийНаПравоПримененияПониженногоТарифа {
        
        private ТипДляОбщественныхОрганизацийИнвалидов дляОбщественныхОрганизацийИнвалидовField;
        
        private ТипДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидов дляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовField;
        
        private bool дляОбщественныхОрганизацийИнвалидовFieldSpecified;
        
        private bool дляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДляОбщественныхОрганизацийИнвалидов ДляОбщественныхОрганизацийИнвалидов {
            get {
                return this.дляОбщественныхОрганизацийИнвалидовField;
            }
            set {
                this.дляОбщественныхОрганизацийИнвалидовField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидов ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидов {
            get {
                return this.дляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовField;
            }
            set {
                this.дляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДляОбщественныхОрганизацийИнвалидовSpecified {
            get {
                return this.дляОбщественныхОрганизацийИнвалидовFieldSpecified;
            }
            set {
                this.дляОбщественныхОрганизацийИнвалидовFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовSpecified {
            get {
                return this.дляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовFieldSpecified;
            }
            set {
                this.дляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовFieldSpecified = value;
            }
        }
    }
}
