namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2015
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛ
    {

        private string номерВпачкеField;

        private ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛТипСведений типСведенийField;

        private string регистрационныйНомерField;

        private string страховойНомерField;

        private ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛФИО фИОField;

        private ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛСведенияОбУвольнении сведенияОбУвольненииField;

        private bool сведенияОбУвольненииFieldSpecified;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипОтчетныйПериод2014 отчетныйПериодField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипОтчетныйПериод2014 корректируемыйОтчетныйПериодField;

        private string регистрационныйНомерКорректируемогоПериодаField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипСведенияОсуммеВыплатИвознагражденийВпользуЗЛ[] сведенияОсуммеВыплатИвознагражденийВпользуЗЛField;

        private decimal суммаВзносовНаОПСField;

        private bool суммаВзносовНаОПСFieldSpecified;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипСведенияОкорректировках[] сведенияОкорректировкахField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипСведенияОсуммеВыплатИвознагражденийПоДопТарифу[] сведенияОсуммеВыплатИвознагражденийПоДопТарифуField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипСтажевыйПериод2015[] стажевыйПериодField;

        private string датаЗаполненияField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипУчтеноПоКатегории[] учтеноПоКатегорииField;

        private bool номерВпачкеFieldSpecified;

        private bool типСведенийFieldSpecified;

        private bool регистрационныйНомерFieldSpecified;

        private bool страховойНомерFieldSpecified;

        private bool фИОFieldSpecified;

        private bool отчетныйПериодFieldSpecified;

        private bool корректируемыйОтчетныйПериодFieldSpecified;

        private bool регистрационныйНомерКорректируемогоПериодаFieldSpecified;

        private bool сведенияОсуммеВыплатИвознагражденийВпользуЗЛFieldSpecified;

        private bool сведенияОкорректировкахFieldSpecified;

        private bool сведенияОсуммеВыплатИвознагражденийПоДопТарифуFieldSpecified;

        private bool стажевыйПериодFieldSpecified;

        private bool датаЗаполненияFieldSpecified;

        private bool учтеноПоКатегорииFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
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
        public ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛСведенияОбУвольнении СведенияОбУвольнении
        {
            get
            {
                return this.сведенияОбУвольненииField;
            }
            set
            {
                this.сведенияОбУвольненииField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияОбУвольненииSpecified
        {
            get
            {
                return this.сведенияОбУвольненииFieldSpecified;
            }
            set
            {
                this.сведенияОбУвольненииFieldSpecified = value;
            }
        }

        /// <remarks/>
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипОтчетныйПериод2014 ОтчетныйПериод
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
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипОтчетныйПериод2014 КорректируемыйОтчетныйПериод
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
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипСведенияОсуммеВыплатИвознагражденийВпользуЗЛ[] СведенияОсуммеВыплатИвознагражденийВпользуЗЛ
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
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипСведенияОкорректировках[] СведенияОкорректировках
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
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипСведенияОсуммеВыплатИвознагражденийПоДопТарифу[] СведенияОсуммеВыплатИвознагражденийПоДопТарифу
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
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипСтажевыйПериод2015[] СтажевыйПериод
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
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипУчтеноПоКатегории[] УчтеноПоКатегории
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтраховойНомерSpecified
        {
            get
            {
                return this.страховойНомерFieldSpecified;
            }
            set
            {
                this.страховойНомерFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ФИОSpecified
        {
            get
            {
                return this.фИОFieldSpecified;
            }
            set
            {
                this.фИОFieldSpecified = value;
            }
        }

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РегистрационныйНомерКорректируемогоПериодаSpecified
        {
            get
            {
                return this.регистрационныйНомерКорректируемогоПериодаFieldSpecified;
            }
            set
            {
                this.регистрационныйНомерКорректируемогоПериодаFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияОсуммеВыплатИвознагражденийВпользуЗЛSpecified
        {
            get
            {
                return this.сведенияОсуммеВыплатИвознагражденийВпользуЗЛFieldSpecified;
            }
            set
            {
                this.сведенияОсуммеВыплатИвознагражденийВпользуЗЛFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияОкорректировкахSpecified
        {
            get
            {
                return this.сведенияОкорректировкахFieldSpecified;
            }
            set
            {
                this.сведенияОкорректировкахFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияОсуммеВыплатИвознагражденийПоДопТарифуSpecified
        {
            get
            {
                return this.сведенияОсуммеВыплатИвознагражденийПоДопТарифуFieldSpecified;
            }
            set
            {
                this.сведенияОсуммеВыплатИвознагражденийПоДопТарифуFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтажевыйПериодSpecified
        {
            get
            {
                return this.стажевыйПериодFieldSpecified;
            }
            set
            {
                this.стажевыйПериодFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДатаЗаполненияSpecified
        {
            get
            {
                return this.датаЗаполненияFieldSpecified;
            }
            set
            {
                this.датаЗаполненияFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УчтеноПоКатегорииSpecified
        {
            get
            {
                return this.учтеноПоКатегорииFieldSpecified;
            }
            set
            {
                this.учтеноПоКатегорииFieldSpecified = value;
            }
        }
    }



}
