using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипСтажевыйПериод {
        
        private string номерСтрокиField;
        
        private string датаНачалаПериодаField;

        private string датаКонцаПериодаField;

        private string количествоЛьготныхСоставляющихField;
        
        private ТипЛьготныйСтажСПВ[] льготныйСтажField;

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
        public ТипЛьготныйСтажСПВ[] ЛьготныйСтаж {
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
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипЛьготныйСтажСПВ {
        
        private string номерСтрокиField;
        
        private ТипОсобенностиУчетаСПВ особенностиУчетаField;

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
        public ТипОсобенностиУчетаСПВ ОсобенностиУчета {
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
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипОсобенностиУчетаСПВ {
        
        private ТипТерриториальныеУсловияСПВ территориальныеУсловияField;
        
        private ТипОсобыеУсловияТрудаСПВ особыеУсловияТрудаField;
        
        private ТипИсчисляемыйСтажСПВ исчисляемыйСтажField;
        
        private ТипДекретДетиСПВ декретДетиField;

        private bool декретДетиFieldSpecified;

        private ТипВыслугаЛетСПВ выслугаЛетField;

        private bool территориальныеУсловияFieldSpecified;

        private bool особыеУсловияТрудаFieldSpecified;

        private bool исчисляемыйСтажFieldSpecified;

        private bool выслугаЛетFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипТерриториальныеУсловияСПВ ТерриториальныеУсловия {
            get {
                return this.территориальныеУсловияField;
            }
            set {
                this.территориальныеУсловияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипОсобыеУсловияТрудаСПВ ОсобыеУсловияТруда {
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
        public ТипВыслугаЛетСПВ ВыслугаЛет {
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
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипТерриториальныеУсловияСПВ {
        
        private ТипТерриториальныеУсловияСПВОснованиеТУ основаниеТУField;
        
        private decimal коэффициентField;

        private bool коэффициентFieldSpecified;

        private bool основаниеТУFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипТерриториальныеУсловияСПВОснованиеТУ ОснованиеТУ {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипОсобыеУсловияТрудаСПВ {
        
        private ТипОсобыеУсловияТрудаСПВОснованиеОУТ основаниеОУТField;
        
        private string позицияСпискаField;

        private bool основаниеОУТFieldSpecified;

        private bool позицияСпискаFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипОсобыеУсловияТрудаСПВОснованиеОУТ ОснованиеОУТ {
            get {
                return this.основаниеОУТField;
            }
            set {
                this.основаниеОУТField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ПозицияСписка {
            get {
                return this.позицияСпискаField;
            }
            set {
                this.позицияСпискаField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОснованиеОУТSpecified {
            get {
                return this.основаниеОУТFieldSpecified;
            }
            set {
                this.основаниеОУТFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПозицияСпискаSpecified {
            get {
                return this.позицияСпискаFieldSpecified;
            }
            set {
                this.позицияСпискаFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипИсчисляемыйСтажСПВ {
        
        private ТипИсчисляемыйСтажСПВОснованиеИС основаниеИСField;

        private bool основаниеИСFieldSpecified;

        private object itemField;

        private bool itemFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипИсчисляемыйСтажСПВОснованиеИС ОснованиеИС {
            get {
                return this.основаниеИСField;
            }
            set {
                this.основаниеИСField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОснованиеИСSpecified {
            get {
                return this.основаниеИСFieldSpecified;
            }
            set {
                this.основаниеИСFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ВыработкаВчасах", typeof(ТипВыработкаВчасах), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("ВыработкаКалендарная", typeof(ТипВыработкаКалендарная), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипВыработкаВчасах {
        
        private string часыField;
        
        private string минутыField;

        private bool часыFieldSpecified;

        private bool минутыFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Часы {
            get {
                return this.часыField;
            }
            set {
                this.часыField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Минуты {
            get {
                return this.минутыField;
            }
            set {
                this.минутыField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ЧасыSpecified {
            get {
                return this.часыFieldSpecified;
            }
            set {
                this.часыFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool МинутыSpecified {
            get {
                return this.минутыFieldSpecified;
            }
            set {
                this.минутыFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипВыработкаКалендарная {
        
        private string всеГодыField;
        
        private string всеМесяцыField;
        
        private string всеДниField;

        private bool всеГодыFieldSpecified;

        private bool всеМесяцыFieldSpecified;

        private bool всеДниFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string ВсеГоды {
            get {
                return this.всеГодыField;
            }
            set {
                this.всеГодыField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string ВсеМесяцы {
            get {
                return this.всеМесяцыField;
            }
            set {
                this.всеМесяцыField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string ВсеДни {
            get {
                return this.всеДниField;
            }
            set {
                this.всеДниField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВсеГодыSpecified {
            get {
                return this.всеГодыFieldSpecified;
            }
            set {
                this.всеГодыFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВсеМесяцыSpecified {
            get {
                return this.всеМесяцыFieldSpecified;
            }
            set {
                this.всеМесяцыFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВсеДниSpecified {
            get {
                return this.всеДниFieldSpecified;
            }
            set {
                this.всеДниFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипВыслугаЛетСПВ {
        
        private ТипВыслугаЛетСПВОснованиеВЛ основаниеВЛField;
        
        private object itemField;
        
        private decimal доляСтавкиField;

        private bool основаниеВЛFieldSpecified;

        private bool доляСтавкиFieldSpecified;

        private bool itemFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипВыслугаЛетСПВОснованиеВЛ ОснованиеВЛ {
            get {
                return this.основаниеВЛField;
            }
            set {
                this.основаниеВЛField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОснованиеВЛSpecified {
            get {
                return this.основаниеВЛFieldSpecified;
            }
            set {
                this.основаниеВЛFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ВыработкаВчасах", typeof(ТипВыработкаВчасах), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("ВыработкаКалендарная", typeof(ТипВыработкаКалендарная), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоляСтавки {
            get {
                return this.доляСтавкиField;
            }
            set {
                this.доляСтавкиField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоляСтавкиSpecified {
            get {
                return this.доляСтавкиFieldSpecified;
            }
            set {
                this.доляСтавкиFieldSpecified = value;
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
    }
}
