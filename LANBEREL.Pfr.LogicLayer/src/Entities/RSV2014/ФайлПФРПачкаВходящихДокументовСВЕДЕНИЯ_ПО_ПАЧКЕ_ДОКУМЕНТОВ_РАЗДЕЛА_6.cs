namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2014
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6
    {

        private string номерВпачкеField;

        private ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6ТипВходящейОписи типВходящейОписиField;

        private ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставительПачки составительПачкиField;

        private ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6НомерПачки номерПачкиField;

        private RSV2015.ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставДокументов составДокументовField;

        private string датаСоставленияField;

        private ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6ТипСведений типСведенийField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипОтчетныйПериод2014 отчетныйПериодField;

        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипОтчетныйПериод2014 корректируемыйОтчетныйПериодField;

        private decimal базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюField;

        private bool базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюFieldSpecified;

        private decimal страховыхВзносовОПСField;

        private bool страховыхВзносовОПСFieldSpecified;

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

        public RSV2015.ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставДокументов СоставДокументов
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
    }
}
