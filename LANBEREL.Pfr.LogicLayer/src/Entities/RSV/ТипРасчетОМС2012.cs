namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипРасчетОМС2012
    {

        private ТипПоказательРасчетСумм суммаВыплатИвознагражденийField;

        private ТипПоказательРасчетСумм неПодлежащиеОбложениюField;

        private ТипПоказательРасчетСумм суммаРасходовПринимаемыхКвычетуField;

        private ТипПоказательРасчетСумм превышающиеПредельнуюВеличинуБазыField;

        private ТипПоказательРасчетСумм базаДляНачисленияСтраховыхВзносовНаОМСField;

        private ТипПоказательРасчетСумм начисленоНаОМСField;

        private bool суммаВыплатИвознагражденийFieldSpecified;

        private bool неПодлежащиеОбложениюFieldSpecified;

        private bool суммаРасходовПринимаемыхКвычетуFieldSpecified;

        private bool превышающиеПредельнуюВеличинуБазыFieldSpecified;

        private bool базаДляНачисленияСтраховыхВзносовНаОМСFieldSpecified;

        private bool начисленоНаОМСFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм СуммаВыплатИвознаграждений
        {
            get
            {
                return this.суммаВыплатИвознагражденийField;
            }
            set
            {
                this.суммаВыплатИвознагражденийField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм НеПодлежащиеОбложению
        {
            get
            {
                return this.неПодлежащиеОбложениюField;
            }
            set
            {
                this.неПодлежащиеОбложениюField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм СуммаРасходовПринимаемыхКвычету
        {
            get
            {
                return this.суммаРасходовПринимаемыхКвычетуField;
            }
            set
            {
                this.суммаРасходовПринимаемыхКвычетуField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм ПревышающиеПредельнуюВеличинуБазы
        {
            get
            {
                return this.превышающиеПредельнуюВеличинуБазыField;
            }
            set
            {
                this.превышающиеПредельнуюВеличинуБазыField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм БазаДляНачисленияСтраховыхВзносовНаОМС
        {
            get
            {
                return this.базаДляНачисленияСтраховыхВзносовНаОМСField;
            }
            set
            {
                this.базаДляНачисленияСтраховыхВзносовНаОМСField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм НачисленоНаОМС
        {
            get
            {
                return this.начисленоНаОМСField;
            }
            set
            {
                this.начисленоНаОМСField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаВыплатИвознагражденийSpecified
        {
            get
            {
                return this.суммаВыплатИвознагражденийFieldSpecified;
            }
            set
            {
                this.суммаВыплатИвознагражденийFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложениюSpecified
        {
            get
            {
                return this.неПодлежащиеОбложениюFieldSpecified;
            }
            set
            {
                this.неПодлежащиеОбложениюFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаРасходовПринимаемыхКвычетуSpecified
        {
            get
            {
                return this.суммаРасходовПринимаемыхКвычетуFieldSpecified;
            }
            set
            {
                this.суммаРасходовПринимаемыхКвычетуFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПревышающиеПредельнуюВеличинуБазыSpecified
        {
            get
            {
                return this.превышающиеПредельнуюВеличинуБазыFieldSpecified;
            }
            set
            {
                this.превышающиеПредельнуюВеличинуБазыFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool БазаДляНачисленияСтраховыхВзносовНаОМСSpecified
        {
            get
            {
                return this.базаДляНачисленияСтраховыхВзносовНаОМСFieldSpecified;
            }
            set
            {
                this.базаДляНачисленияСтраховыхВзносовНаОМСFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоНаОМСSpecified
        {
            get
            {
                return this.начисленоНаОМСFieldSpecified;
            }
            set
            {
                this.начисленоНаОМСFieldSpecified = value;
            }
        }
    }
}
