using System.Xml.Serialization;
#pragma warning disable 1591

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{

    #region сведения о расчетах по начисленным и уплаченным взносам на доп. соц.обеспечение (2009)

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипРасчетПоНачисленнымИуплаченнымВзносамСоц
    {

        private ТипРасчетВзносов остатокВзносовНаНачалоРасчетногоПериодаField;

        private ТипНачисленоУплаченоВзносовСоц начисленоСначалаРасчетногоПериодаField;

        private ТипРасчетВзносов итогоПоследниеТриМесяцаField;

        private ТипРасчетВзносов всегоКуплатеСначалаРасчетногоПериодаField;

        private ТипНачисленоУплаченоВзносовСоц уплаченоСначалаРасчетногоПериодаField;

        private ТипРасчетВзносов остатокВзносовНаКонецРасчетногоПериодаField;

        private bool остатокВзносовНаНачалоРасчетногоПериодаFieldSpecified;

        private bool начисленоСначалаРасчетногоПериодаFieldSpecified;

        private bool итогоПоследниеТриМесяцаFieldSpecified;

        private bool всегоКуплатеСначалаРасчетногоПериодаFieldSpecified;

        private bool уплаченоСначалаРасчетногоПериодаFieldSpecified;

        private bool остатокВзносовНаКонецРасчетногоПериодаFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетВзносов ОстатокВзносовНаНачалоРасчетногоПериода
        {
            get
            {
                return this.остатокВзносовНаНачалоРасчетногоПериодаField;
            }
            set
            {
                this.остатокВзносовНаНачалоРасчетногоПериодаField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипНачисленоУплаченоВзносовСоц НачисленоСначалаРасчетногоПериода
        {
            get
            {
                return this.начисленоСначалаРасчетногоПериодаField;
            }
            set
            {
                this.начисленоСначалаРасчетногоПериодаField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетВзносов ИтогоПоследниеТриМесяца
        {
            get
            {
                return this.итогоПоследниеТриМесяцаField;
            }
            set
            {
                this.итогоПоследниеТриМесяцаField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетВзносов ВсегоКуплатеСначалаРасчетногоПериода
        {
            get
            {
                return this.всегоКуплатеСначалаРасчетногоПериодаField;
            }
            set
            {
                this.всегоКуплатеСначалаРасчетногоПериодаField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипНачисленоУплаченоВзносовСоц УплаченоСначалаРасчетногоПериода
        {
            get
            {
                return this.уплаченоСначалаРасчетногоПериодаField;
            }
            set
            {
                this.уплаченоСначалаРасчетногоПериодаField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетВзносов ОстатокВзносовНаКонецРасчетногоПериода
        {
            get
            {
                return this.остатокВзносовНаКонецРасчетногоПериодаField;
            }
            set
            {
                this.остатокВзносовНаКонецРасчетногоПериодаField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОстатокВзносовНаНачалоРасчетногоПериодаSpecified
        {
            get
            {
                return this.остатокВзносовНаНачалоРасчетногоПериодаFieldSpecified;
            }
            set
            {
                this.остатокВзносовНаНачалоРасчетногоПериодаFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоСначалаРасчетногоПериодаSpecified
        {
            get
            {
                return this.начисленоСначалаРасчетногоПериодаFieldSpecified;
            }
            set
            {
                this.начисленоСначалаРасчетногоПериодаFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтогоПоследниеТриМесяцаSpecified
        {
            get
            {
                return this.итогоПоследниеТриМесяцаFieldSpecified;
            }
            set
            {
                this.итогоПоследниеТриМесяцаFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВсегоКуплатеСначалаРасчетногоПериодаSpecified
        {
            get
            {
                return this.всегоКуплатеСначалаРасчетногоПериодаFieldSpecified;
            }
            set
            {
                this.всегоКуплатеСначалаРасчетногоПериодаFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УплаченоСначалаРасчетногоПериодаSpecified
        {
            get
            {
                return this.уплаченоСначалаРасчетногоПериодаFieldSpecified;
            }
            set
            {
                this.уплаченоСначалаРасчетногоПериодаFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОстатокВзносовНаКонецРасчетногоПериодаSpecified
        {
            get
            {
                return this.остатокВзносовНаКонецРасчетногоПериодаFieldSpecified;
            }
            set
            {
                this.остатокВзносовНаКонецРасчетногоПериодаFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипРасчетБазыДляНачисленияВзносовПоДополнительномуТарифу
    {

        private string кодСтрокиField;

        private decimal суммаВсегоСначалаРасчетногоПериодаField;

        private decimal суммаПоследние1месяцField;

        private decimal суммаПоследние2месяцField;

        private decimal суммаПоследние3месяцField;

        private bool кодСтрокиFieldSpecified;

        private bool суммаВсегоСначалаРасчетногоПериодаFieldSpecified;

        private bool суммаПоследние1месяцFieldSpecified;

        private bool суммаПоследние2месяцFieldSpecified;

        private bool суммаПоследние3месяцFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string КодСтроки
        {
            get
            {
                return this.кодСтрокиField;
            }
            set
            {
                this.кодСтрокиField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаВсегоСначалаРасчетногоПериода
        {
            get
            {
                return this.суммаВсегоСначалаРасчетногоПериодаField;
            }
            set
            {
                this.суммаВсегоСначалаРасчетногоПериодаField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаПоследние1месяц
        {
            get
            {
                return this.суммаПоследние1месяцField;
            }
            set
            {
                this.суммаПоследние1месяцField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаПоследние2месяц
        {
            get
            {
                return this.суммаПоследние2месяцField;
            }
            set
            {
                this.суммаПоследние2месяцField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаПоследние3месяц
        {
            get
            {
                return this.суммаПоследние3месяцField;
            }
            set
            {
                this.суммаПоследние3месяцField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодСтрокиSpecified
        {
            get
            {
                return this.кодСтрокиFieldSpecified;
            }
            set
            {
                this.кодСтрокиFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаВсегоСначалаРасчетногоПериодаSpecified
        {
            get
            {
                return this.суммаВсегоСначалаРасчетногоПериодаFieldSpecified;
            }
            set
            {
                this.суммаВсегоСначалаРасчетногоПериодаFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаПоследние1месяцSpecified
        {
            get
            {
                return this.суммаПоследние1месяцFieldSpecified;
            }
            set
            {
                this.суммаПоследние1месяцFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаПоследние2месяцSpecified
        {
            get
            {
                return this.суммаПоследние2месяцFieldSpecified;
            }
            set
            {
                this.суммаПоследние2месяцFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаПоследние3месяцSpecified
        {
            get
            {
                return this.суммаПоследние3месяцFieldSpecified;
            }
            set
            {
                this.суммаПоследние3месяцFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипРасчетБазыДляНачисленияВзносовНаСоцОбеспечение
    {

        private ТипРасчетБазыДляНачисленияВзносовПоДополнительномуТарифу суммаВыплатИиныхВознагражденийНачисленныхField;

        private ТипРасчетБазыДляНачисленияВзносовПоДополнительномуТарифу суммыНеПодлежащиеОбложениюСтраховымиВзносамиField;

        private ТипРасчетБазыДляНачисленияВзносовПоДополнительномуТарифу базаДляНачисленияВзносовField;

        private bool суммаВыплатИиныхВознагражденийНачисленныхFieldSpecified;

        private bool суммыНеПодлежащиеОбложениюСтраховымиВзносамиFieldSpecified;

        private bool базаДляНачисленияВзносовFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетБазыДляНачисленияВзносовПоДополнительномуТарифу СуммаВыплатИиныхВознагражденийНачисленных
        {
            get
            {
                return this.суммаВыплатИиныхВознагражденийНачисленныхField;
            }
            set
            {
                this.суммаВыплатИиныхВознагражденийНачисленныхField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетБазыДляНачисленияВзносовПоДополнительномуТарифу СуммыНеПодлежащиеОбложениюСтраховымиВзносами
        {
            get
            {
                return this.суммыНеПодлежащиеОбложениюСтраховымиВзносамиField;
            }
            set
            {
                this.суммыНеПодлежащиеОбложениюСтраховымиВзносамиField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетБазыДляНачисленияВзносовПоДополнительномуТарифу БазаДляНачисленияВзносов
        {
            get
            {
                return this.базаДляНачисленияВзносовField;
            }
            set
            {
                this.базаДляНачисленияВзносовField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаВыплатИиныхВознагражденийНачисленныхSpecified
        {
            get
            {
                return this.суммаВыплатИиныхВознагражденийНачисленныхFieldSpecified;
            }
            set
            {
                this.суммаВыплатИиныхВознагражденийНачисленныхFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммыНеПодлежащиеОбложениюСтраховымиВзносамиSpecified
        {
            get
            {
                return this.суммыНеПодлежащиеОбложениюСтраховымиВзносамиFieldSpecified;
            }
            set
            {
                this.суммыНеПодлежащиеОбложениюСтраховымиВзносамиFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool БазаДляНачисленияВзносовSpecified
        {
            get
            {
                return this.базаДляНачисленияВзносовFieldSpecified;
            }
            set
            {
                this.базаДляНачисленияВзносовFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "ТипСведенияОзадолженностиПоВзносамПоДополнительномуТарифуПоСостояниюНа31.12.2009")]
    [System.Xml.Serialization.XmlRootAttribute("ТипСведенияОзадолженностиПоВзносамПоДополнительномуТарифуПоСостояниюНа31.12.2009", IsNullable = true)]
    public class ТипСведенияОзадолженностиПоВзносамПоДополнительномуТарифуПоСостояниюНа31122009
    {

        private ТипРасчетВзносов остатокЗадолженностиНаНачалоРасчетногоПериодаField;

        private ТипРасчетВзносов уплаченоВотчетномПериодеField;

        private ТипРасчетВзносов остатокЗадолженностиНаКонецРасчетногоПериодаField;

        private bool остатокЗадолженностиНаНачалоРасчетногоПериодаFieldSpecified;

        private bool уплаченоВотчетномПериодеFieldSpecified;

        private bool остатокЗадолженностиНаКонецРасчетногоПериодаFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетВзносов ОстатокЗадолженностиНаНачалоРасчетногоПериода
        {
            get
            {
                return this.остатокЗадолженностиНаНачалоРасчетногоПериодаField;
            }
            set
            {
                this.остатокЗадолженностиНаНачалоРасчетногоПериодаField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетВзносов УплаченоВотчетномПериоде
        {
            get
            {
                return this.уплаченоВотчетномПериодеField;
            }
            set
            {
                this.уплаченоВотчетномПериодеField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетВзносов ОстатокЗадолженностиНаКонецРасчетногоПериода
        {
            get
            {
                return this.остатокЗадолженностиНаКонецРасчетногоПериодаField;
            }
            set
            {
                this.остатокЗадолженностиНаКонецРасчетногоПериодаField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОстатокЗадолженностиНаНачалоРасчетногоПериодаSpecified
        {
            get
            {
                return this.остатокЗадолженностиНаНачалоРасчетногоПериодаFieldSpecified;
            }
            set
            {
                this.остатокЗадолженностиНаНачалоРасчетногоПериодаFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УплаченоВотчетномПериодеSpecified
        {
            get
            {
                return this.уплаченоВотчетномПериодеFieldSpecified;
            }
            set
            {
                this.уплаченоВотчетномПериодеFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОстатокЗадолженностиНаКонецРасчетногоПериодаSpecified
        {
            get
            {
                return this.остатокЗадолженностиНаКонецРасчетногоПериодаFieldSpecified;
            }
            set
            {
                this.остатокЗадолженностиНаКонецРасчетногоПериодаFieldSpecified = value;
            }
        }
    }

    #endregion


    #region сведения о расчетах по начисленным и уплаченным страховым взносам (ПФР) 2010-2011

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипРасчетПоНачисленнымИуплаченнымСтраховымВзносам
    {

        private ТипРасчетПоНачисленнымИуплаченным остатокЗадолженностиНаНачалоРасчетногоПериодаField;

        private ТипНачисленоУплачено начисленоСначалаРасчетногоПериодаField;

        private ТипРасчетПоНачисленнымИуплаченным доначисленоСначалаРасчетногоПериодаField;

        private ТипРасчетПоНачисленнымИуплаченным всегоКуплатеField;

        private ТипНачисленоУплачено уплаченоСначалаРасчетногоПериодаField;

        private ТипРасчетПоНачисленнымИуплаченным остатокЗадолженностиНаКонецРасчетногоПериодаField;

        private bool остатокЗадолженностиНаНачалоРасчетногоПериодаFieldSpecified;

        private bool начисленоСначалаРасчетногоПериодаFieldSpecified;

        private bool доначисленоСначалаРасчетногоПериодаFieldSpecified;

        private bool всегоКуплатеFieldSpecified;

        private bool уплаченоСначалаРасчетногоПериодаFieldSpecified;

        private bool остатокЗадолженностиНаКонецРасчетногоПериодаFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным ОстатокЗадолженностиНаНачалоРасчетногоПериода
        {
            get
            {
                return this.остатокЗадолженностиНаНачалоРасчетногоПериодаField;
            }
            set
            {
                this.остатокЗадолженностиНаНачалоРасчетногоПериодаField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипНачисленоУплачено НачисленоСначалаРасчетногоПериода
        {
            get
            {
                return this.начисленоСначалаРасчетногоПериодаField;
            }
            set
            {
                this.начисленоСначалаРасчетногоПериодаField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным ДоначисленоСначалаРасчетногоПериода
        {
            get
            {
                return this.доначисленоСначалаРасчетногоПериодаField;
            }
            set
            {
                this.доначисленоСначалаРасчетногоПериодаField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным ВсегоКуплате
        {
            get
            {
                return this.всегоКуплатеField;
            }
            set
            {
                this.всегоКуплатеField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипНачисленоУплачено УплаченоСначалаРасчетногоПериода
        {
            get
            {
                return this.уплаченоСначалаРасчетногоПериодаField;
            }
            set
            {
                this.уплаченоСначалаРасчетногоПериодаField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным ОстатокЗадолженностиНаКонецРасчетногоПериода
        {
            get
            {
                return this.остатокЗадолженностиНаКонецРасчетногоПериодаField;
            }
            set
            {
                this.остатокЗадолженностиНаКонецРасчетногоПериодаField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОстатокЗадолженностиНаНачалоРасчетногоПериодаSpecified
        {
            get
            {
                return this.остатокЗадолженностиНаНачалоРасчетногоПериодаFieldSpecified;
            }
            set
            {
                this.остатокЗадолженностиНаНачалоРасчетногоПериодаFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоСначалаРасчетногоПериодаSpecified
        {
            get
            {
                return this.начисленоСначалаРасчетногоПериодаFieldSpecified;
            }
            set
            {
                this.начисленоСначалаРасчетногоПериодаFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоначисленоСначалаРасчетногоПериодаSpecified
        {
            get
            {
                return this.доначисленоСначалаРасчетногоПериодаFieldSpecified;
            }
            set
            {
                this.доначисленоСначалаРасчетногоПериодаFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВсегоКуплатеSpecified
        {
            get
            {
                return this.всегоКуплатеFieldSpecified;
            }
            set
            {
                this.всегоКуплатеFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УплаченоСначалаРасчетногоПериодаSpecified
        {
            get
            {
                return this.уплаченоСначалаРасчетногоПериодаFieldSpecified;
            }
            set
            {
                this.уплаченоСначалаРасчетногоПериодаFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОстатокЗадолженностиНаКонецРасчетногоПериодаSpecified
        {
            get
            {
                return this.остатокЗадолженностиНаКонецРасчетногоПериодаFieldSpecified;
            }
            set
            {
                this.остатокЗадолженностиНаКонецРасчетногоПериодаFieldSpecified = value;
            }
        }
    }

    #endregion


    #region сведения о расчетах по начисленным и уплаченным страховым взносам ПФР 2012

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипРасчетПоНачисленнымИуплаченнымСтраховымВзносам2012
    {

        private ТипРасчетПоНачисленнымИуплаченным2012 остатокЗадолженностиНаНачалоРасчетногоПериода2012Field;

        private ТипНачисленоУплачено2012 начисленоСначалаРасчетногоПериода2012Field;

        private ТипРасчетПоНачисленнымИуплаченным2012 доначисленоСначалаРасчетногоПериода2012Field;

        private ТипРасчетПоНачисленнымИуплаченным2012 всегоКуплате2012Field;

        private ТипНачисленоУплачено2012 уплаченоСначалаРасчетногоПериода2012Field;

        private ТипРасчетПоНачисленнымИуплаченным2012 втомЧислеЗаПредыдущиеРасчетныеПериоды2012Field;

        private ТипРасчетПоНачисленнымИуплаченным2012 остатокЗадолженностиНаКонецРасчетногоПериода2012Field;

        private bool остатокЗадолженностиНаНачалоРасчетногоПериода2012FieldSpecified;

        private bool начисленоСначалаРасчетногоПериода2012FieldSpecified;

        private bool доначисленоСначалаРасчетногоПериода2012FieldSpecified;

        private bool всегоКуплате2012FieldSpecified;

        private bool уплаченоСначалаРасчетногоПериода2012FieldSpecified;

        private bool втомЧислеЗаПредыдущиеРасчетныеПериоды2012FieldSpecified;

        private bool остатокЗадолженностиНаКонецРасчетногоПериода2012FieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2012 ОстатокЗадолженностиНаНачалоРасчетногоПериода2012
        {
            get
            {
                return this.остатокЗадолженностиНаНачалоРасчетногоПериода2012Field;
            }
            set
            {
                this.остатокЗадолженностиНаНачалоРасчетногоПериода2012Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипНачисленоУплачено2012 НачисленоСначалаРасчетногоПериода2012
        {
            get
            {
                return this.начисленоСначалаРасчетногоПериода2012Field;
            }
            set
            {
                this.начисленоСначалаРасчетногоПериода2012Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2012 ДоначисленоСначалаРасчетногоПериода2012
        {
            get
            {
                return this.доначисленоСначалаРасчетногоПериода2012Field;
            }
            set
            {
                this.доначисленоСначалаРасчетногоПериода2012Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2012 ВсегоКуплате2012
        {
            get
            {
                return this.всегоКуплате2012Field;
            }
            set
            {
                this.всегоКуплате2012Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипНачисленоУплачено2012 УплаченоСначалаРасчетногоПериода2012
        {
            get
            {
                return this.уплаченоСначалаРасчетногоПериода2012Field;
            }
            set
            {
                this.уплаченоСначалаРасчетногоПериода2012Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2012 ВтомЧислеЗаПредыдущиеРасчетныеПериоды2012
        {
            get
            {
                return this.втомЧислеЗаПредыдущиеРасчетныеПериоды2012Field;
            }
            set
            {
                this.втомЧислеЗаПредыдущиеРасчетныеПериоды2012Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2012 ОстатокЗадолженностиНаКонецРасчетногоПериода2012
        {
            get
            {
                return this.остатокЗадолженностиНаКонецРасчетногоПериода2012Field;
            }
            set
            {
                this.остатокЗадолженностиНаКонецРасчетногоПериода2012Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОстатокЗадолженностиНаНачалоРасчетногоПериода2012Specified
        {
            get
            {
                return this.остатокЗадолженностиНаНачалоРасчетногоПериода2012FieldSpecified;
            }
            set
            {
                this.остатокЗадолженностиНаНачалоРасчетногоПериода2012FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоСначалаРасчетногоПериода2012Specified
        {
            get
            {
                return this.начисленоСначалаРасчетногоПериода2012FieldSpecified;
            }
            set
            {
                this.начисленоСначалаРасчетногоПериода2012FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоначисленоСначалаРасчетногоПериода2012Specified
        {
            get
            {
                return this.доначисленоСначалаРасчетногоПериода2012FieldSpecified;
            }
            set
            {
                this.доначисленоСначалаРасчетногоПериода2012FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВсегоКуплате2012Specified
        {
            get
            {
                return this.всегоКуплате2012FieldSpecified;
            }
            set
            {
                this.всегоКуплате2012FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УплаченоСначалаРасчетногоПериода2012Specified
        {
            get
            {
                return this.уплаченоСначалаРасчетногоПериода2012FieldSpecified;
            }
            set
            {
                this.уплаченоСначалаРасчетногоПериода2012FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВтомЧислеЗаПредыдущиеРасчетныеПериоды2012Specified
        {
            get
            {
                return this.втомЧислеЗаПредыдущиеРасчетныеПериоды2012FieldSpecified;
            }
            set
            {
                this.втомЧислеЗаПредыдущиеРасчетныеПериоды2012FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОстатокЗадолженностиНаКонецРасчетногоПериода2012Specified
        {
            get
            {
                return this.остатокЗадолженностиНаКонецРасчетногоПериода2012FieldSpecified;
            }
            set
            {
                this.остатокЗадолженностиНаКонецРасчетногоПериода2012FieldSpecified = value;
            }
        }
    }

    #endregion

}
#pragma warning restore 1591
