namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2014
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛ
    {
        private string номерВпачкеField;

        private ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛТипСведений типСведенийField;

        private string регистрационныйНомерField;

        private string страховойНомерField;

        private ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛФИО фИОField;

        private Entities.RSV.ТипОтчетныйПериод2014 отчетныйПериодField;

        private Entities.RSV.ТипОтчетныйПериод2014 корректируемыйОтчетныйПериодField;

        private string регистрационныйНомерКорректируемогоПериодаField;

        private Entities.RSV.ТипСведенияОсуммеВыплатИвознагражденийВпользуЗЛ[] сведенияОсуммеВыплатИвознагражденийВпользуЗЛField;

        private decimal суммаВзносовНаОПСField;

        private bool суммаВзносовНаОПСFieldSpecified;

        private Entities.RSV.ТипСведенияОкорректировках[] сведенияОкорректировкахField;

        private Entities.RSV.ТипСведенияОсуммеВыплатИвознагражденийПоДопТарифу[] сведенияОсуммеВыплатИвознагражденийПоДопТарифуField;

        private Entities.RSV.ТипСтажевыйПериод[] стажевыйПериодField;

        private string датаЗаполненияField;

        private Entities.RSV.ТипУчтеноПоКатегории[] учтеноПоКатегорииField;

        /// <remarks/>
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

        /// <remarks/>
        public ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛТипСведений ТипСведений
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

        /// <remarks/>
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

        /// <remarks/>
        public string СтраховойНомер
        {
            get
            {
                return this.страховойНомерField;
            }
            set
            {
                this.страховойНомерField = value;
            }
        }

        /// <remarks/>
        public ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛФИО ФИО
        {
            get
            {
                return this.фИОField;
            }
            set
            {
                this.фИОField = value;
            }
        }

        /// <remarks/>
        public Entities.RSV.ТипОтчетныйПериод2014 ОтчетныйПериод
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

        /// <remarks/>
        public Entities.RSV.ТипОтчетныйПериод2014 КорректируемыйОтчетныйПериод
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

        /// <remarks/>
        public string РегистрационныйНомерКорректируемогоПериода
        {
            get
            {
                return this.регистрационныйНомерКорректируемогоПериодаField;
            }
            set
            {
                this.регистрационныйНомерКорректируемогоПериодаField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведенияОсуммеВыплатИвознагражденийВпользуЗЛ")]
        public Entities.RSV.ТипСведенияОсуммеВыплатИвознагражденийВпользуЗЛ[] СведенияОсуммеВыплатИвознагражденийВпользуЗЛ
        {
            get
            {
                return this.сведенияОсуммеВыплатИвознагражденийВпользуЗЛField;
            }
            set
            {
                this.сведенияОсуммеВыплатИвознагражденийВпользуЗЛField = value;
            }
        }

        /// <remarks/>
        public decimal СуммаВзносовНаОПС
        {
            get
            {
                return this.суммаВзносовНаОПСField;
            }
            set
            {
                this.суммаВзносовНаОПСField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаВзносовНаОПСSpecified
        {
            get
            {
                return this.суммаВзносовНаОПСFieldSpecified;
            }
            set
            {
                this.суммаВзносовНаОПСFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведенияОкорректировках")]
        public Entities.RSV.ТипСведенияОкорректировках[] СведенияОкорректировках
        {
            get
            {
                return this.сведенияОкорректировкахField;
            }
            set
            {
                this.сведенияОкорректировкахField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведенияОсуммеВыплатИвознагражденийПоДопТарифу")]
        public Entities.RSV.ТипСведенияОсуммеВыплатИвознагражденийПоДопТарифу[] СведенияОсуммеВыплатИвознагражденийПоДопТарифу
        {
            get
            {
                return this.сведенияОсуммеВыплатИвознагражденийПоДопТарифуField;
            }
            set
            {
                this.сведенияОсуммеВыплатИвознагражденийПоДопТарифуField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СтажевыйПериод")]
        public Entities.RSV.ТипСтажевыйПериод[] СтажевыйПериод
        {
            get
            {
                return this.стажевыйПериодField;
            }
            set
            {
                this.стажевыйПериодField = value;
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

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("УчтеноПоКатегории")]
        public Entities.RSV.ТипУчтеноПоКатегории[] УчтеноПоКатегории
        {
            get
            {
                return this.учтеноПоКатегорииField;
            }
            set
            {
                this.учтеноПоКатегорииField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛФИО
    {
        private string фамилияField;

        private string имяField;

        private string отчествоField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Фамилия
        {
            get
            {
                return this.фамилияField;
            }
            set
            {
                this.фамилияField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Имя
        {
            get
            {
                return this.имяField;
            }
            set
            {
                this.имяField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Отчество
        {
            get
            {
                return this.отчествоField;
            }
            set
            {
                this.отчествоField = value;
            }
        }
    }
}
