namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипРасчетПоТарифу2013
    {

        private ТипПоказательРасчетСумм выплатыИвознаграждения_1966старшеField;

        private ТипПоказательРасчетСумм выплатыИвознаграждения_1967моложеField;

        private ТипПоказательРасчетСумм выплатыИвознаграждения_ВременноИГField;

        private ТипПоказательРасчетСумм неПодлежащиеОбложению_1966старшеField;

        private ТипПоказательРасчетСумм неПодлежащиеОбложению_1967моложеField;

        private ТипПоказательРасчетСумм неПодлежащиеОбложению_ВременноИГField;

        private ТипПоказательРасчетСумм суммаРасходовПринимаемыхКвычету_1966старшеField;

        private ТипПоказательРасчетСумм суммаРасходовПринимаемыхКвычету_1967моложеField;

        private ТипПоказательРасчетСумм суммаРасходовПринимаемыхКвычету_ВременноИГField;

        private ТипПоказательРасчетСумм превышающиеПредельнуюВеличинуБаз_1966старшеField;

        private ТипПоказательРасчетСумм превышающиеПредельнуюВеличинуБаз_1967моложеField;

        private ТипПоказательРасчетСумм превышающиеПредельнуюВеличинуБаз_ВременноИГField;

        private ТипПоказательРасчетСумм базаДляНачисленияСтраховыхВзносовНаОПСстраховаяField;

        private ТипПоказательРасчетСумм базаДляНачисленияСтраховыхВзносовНаОПСнакопительнаяField;

        private ТипПоказательРасчетСумм начисленоНаОПСстраховаяField;

        private ТипПоказательРасчетСумм начисленоНаОПСнакопительнаяField;

        private ТипПоказательРасчетСумм начисленоНаОПСсСуммПревышающихField;

        private ТипПоказательЧисленность количествоФЛпоТарифуField;

        private ТипПоказательЧисленность количествоФЛпоКоторымБазаПревысилаПределField;

        private bool выплатыИвознаграждения_1966старшеFieldSpecified;

        private bool выплатыИвознаграждения_1967моложеFieldSpecified;

        private bool выплатыИвознаграждения_ВременноИГFieldSpecified;

        private bool неПодлежащиеОбложению_1966старшеFieldSpecified;

        private bool неПодлежащиеОбложению_1967моложеFieldSpecified;

        private bool неПодлежащиеОбложению_ВременноИГFieldSpecified;

        private bool суммаРасходовПринимаемыхКвычету_1966старшеFieldSpecified;

        private bool суммаРасходовПринимаемыхКвычету_1967моложеFieldSpecified;

        private bool суммаРасходовПринимаемыхКвычету_ВременноИГFieldSpecified;

        private bool превышающиеПредельнуюВеличинуБаз_1966старшеFieldSpecified;

        private bool превышающиеПредельнуюВеличинуБаз_1967моложеFieldSpecified;

        private bool превышающиеПредельнуюВеличинуБаз_ВременноИГFieldSpecified;

        private bool базаДляНачисленияСтраховыхВзносовНаОПСстраховаяFieldSpecified;

        private bool базаДляНачисленияСтраховыхВзносовНаОПСнакопительнаяFieldSpecified;

        private bool начисленоНаОПСстраховаяFieldSpecified;

        private bool начисленоНаОПСнакопительнаяFieldSpecified;

        private bool начисленоНаОПСсСуммПревышающихFieldSpecified;

        private bool количествоФЛпоТарифуFieldSpecified;

        private bool количествоФЛпоКоторымБазаПревысилаПределFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм ВыплатыИвознаграждения_1966старше
        {
            get
            {
                return this.выплатыИвознаграждения_1966старшеField;
            }
            set
            {
                this.выплатыИвознаграждения_1966старшеField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм ВыплатыИвознаграждения_1967моложе
        {
            get
            {
                return this.выплатыИвознаграждения_1967моложеField;
            }
            set
            {
                this.выплатыИвознаграждения_1967моложеField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм ВыплатыИвознаграждения_ВременноИГ
        {
            get
            {
                return this.выплатыИвознаграждения_ВременноИГField;
            }
            set
            {
                this.выплатыИвознаграждения_ВременноИГField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм НеПодлежащиеОбложению_1966старше
        {
            get
            {
                return this.неПодлежащиеОбложению_1966старшеField;
            }
            set
            {
                this.неПодлежащиеОбложению_1966старшеField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм НеПодлежащиеОбложению_1967моложе
        {
            get
            {
                return this.неПодлежащиеОбложению_1967моложеField;
            }
            set
            {
                this.неПодлежащиеОбложению_1967моложеField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм НеПодлежащиеОбложению_ВременноИГ
        {
            get
            {
                return this.неПодлежащиеОбложению_ВременноИГField;
            }
            set
            {
                this.неПодлежащиеОбложению_ВременноИГField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм СуммаРасходовПринимаемыхКвычету_1966старше
        {
            get
            {
                return this.суммаРасходовПринимаемыхКвычету_1966старшеField;
            }
            set
            {
                this.суммаРасходовПринимаемыхКвычету_1966старшеField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм СуммаРасходовПринимаемыхКвычету_1967моложе
        {
            get
            {
                return this.суммаРасходовПринимаемыхКвычету_1967моложеField;
            }
            set
            {
                this.суммаРасходовПринимаемыхКвычету_1967моложеField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм СуммаРасходовПринимаемыхКвычету_ВременноИГ
        {
            get
            {
                return this.суммаРасходовПринимаемыхКвычету_ВременноИГField;
            }
            set
            {
                this.суммаРасходовПринимаемыхКвычету_ВременноИГField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм ПревышающиеПредельнуюВеличинуБазы_1966старше
        {
            get
            {
                return this.превышающиеПредельнуюВеличинуБаз_1966старшеField;
            }
            set
            {
                this.превышающиеПредельнуюВеличинуБаз_1966старшеField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм ПревышающиеПредельнуюВеличинуБазы_1967моложе
        {
            get
            {
                return this.превышающиеПредельнуюВеличинуБаз_1967моложеField;
            }
            set
            {
                this.превышающиеПредельнуюВеличинуБаз_1967моложеField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм ПревышающиеПредельнуюВеличинуБазы_ВременноИГ
        {
            get
            {
                return this.превышающиеПредельнуюВеличинуБаз_ВременноИГField;
            }
            set
            {
                this.превышающиеПредельнуюВеличинуБаз_ВременноИГField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм БазаДляНачисленияСтраховыхВзносовНаОПСстраховая
        {
            get
            {
                return this.базаДляНачисленияСтраховыхВзносовНаОПСстраховаяField;
            }
            set
            {
                this.базаДляНачисленияСтраховыхВзносовНаОПСстраховаяField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм БазаДляНачисленияСтраховыхВзносовНаОПСнакопительная
        {
            get
            {
                return this.базаДляНачисленияСтраховыхВзносовНаОПСнакопительнаяField;
            }
            set
            {
                this.базаДляНачисленияСтраховыхВзносовНаОПСнакопительнаяField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм НачисленоНаОПСстраховая
        {
            get
            {
                return this.начисленоНаОПСстраховаяField;
            }
            set
            {
                this.начисленоНаОПСстраховаяField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм НачисленоНаОПСнакопительная
        {
            get
            {
                return this.начисленоНаОПСнакопительнаяField;
            }
            set
            {
                this.начисленоНаОПСнакопительнаяField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм НачисленоНаОПСсСуммПревышающих
        {
            get
            {
                return this.начисленоНаОПСсСуммПревышающихField;
            }
            set
            {
                this.начисленоНаОПСсСуммПревышающихField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательЧисленность КоличествоФЛпоТарифу
        {
            get
            {
                return this.количествоФЛпоТарифуField;
            }
            set
            {
                this.количествоФЛпоТарифуField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательЧисленность КоличествоФЛпоКоторымБазаПревысилаПредел
        {
            get
            {
                return this.количествоФЛпоКоторымБазаПревысилаПределField;
            }
            set
            {
                this.количествоФЛпоКоторымБазаПревысилаПределField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВыплатыИвознаграждения_1966старшеSpecified
        {
            get
            {
                return this.выплатыИвознаграждения_1966старшеFieldSpecified;
            }
            set
            {
                this.выплатыИвознаграждения_1966старшеFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВыплатыИвознаграждения_1967моложеSpecified
        {
            get
            {
                return this.выплатыИвознаграждения_1967моложеFieldSpecified;
            }
            set
            {
                this.выплатыИвознаграждения_1967моложеFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВыплатыИвознаграждения_ВременноИГSpecified
        {
            get
            {
                return this.выплатыИвознаграждения_ВременноИГFieldSpecified;
            }
            set
            {
                this.выплатыИвознаграждения_ВременноИГFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложению_1966старшеSpecified
        {
            get
            {
                return this.неПодлежащиеОбложению_1966старшеFieldSpecified;
            }
            set
            {
                this.неПодлежащиеОбложению_1966старшеFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложению_1967моложеSpecified
        {
            get
            {
                return this.неПодлежащиеОбложению_1967моложеFieldSpecified;
            }
            set
            {
                this.неПодлежащиеОбложению_1967моложеFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложению_ВременноИГSpecified
        {
            get
            {
                return this.неПодлежащиеОбложению_ВременноИГFieldSpecified;
            }
            set
            {
                this.неПодлежащиеОбложению_ВременноИГFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаРасходовПринимаемыхКвычету_1966старшеSpecified
        {
            get
            {
                return this.суммаРасходовПринимаемыхКвычету_1966старшеFieldSpecified;
            }
            set
            {
                this.суммаРасходовПринимаемыхКвычету_1966старшеFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаРасходовПринимаемыхКвычету_1967моложеSpecified
        {
            get
            {
                return this.суммаРасходовПринимаемыхКвычету_1967моложеFieldSpecified;
            }
            set
            {
                this.суммаРасходовПринимаемыхКвычету_1967моложеFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаРасходовПринимаемыхКвычету_ВременноИГSpecified
        {
            get
            {
                return this.суммаРасходовПринимаемыхКвычету_ВременноИГFieldSpecified;
            }
            set
            {
                this.суммаРасходовПринимаемыхКвычету_ВременноИГFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПревышающиеПредельнуюВеличинуБазы_1966старшеSpecified
        {
            get
            {
                return this.превышающиеПредельнуюВеличинуБаз_1966старшеFieldSpecified;
            }
            set
            {
                this.превышающиеПредельнуюВеличинуБаз_1966старшеFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПревышающиеПредельнуюВеличинуБазы_1967моложеSpecified
        {
            get
            {
                return this.превышающиеПредельнуюВеличинуБаз_1967моложеFieldSpecified;
            }
            set
            {
                this.превышающиеПредельнуюВеличинуБаз_1967моложеFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПревышающиеПредельнуюВеличинуБазы_ВременноИГSpecified
        {
            get
            {
                return this.превышающиеПредельнуюВеличинуБаз_ВременноИГFieldSpecified;
            }
            set
            {
                this.превышающиеПредельнуюВеличинуБаз_ВременноИГFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool БазаДляНачисленияСтраховыхВзносовНаОПСстраховаяSpecified
        {
            get
            {
                return this.базаДляНачисленияСтраховыхВзносовНаОПСстраховаяFieldSpecified;
            }
            set
            {
                this.базаДляНачисленияСтраховыхВзносовНаОПСстраховаяFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool БазаДляНачисленияСтраховыхВзносовНаОПСнакопительнаяSpecified
        {
            get
            {
                return this.базаДляНачисленияСтраховыхВзносовНаОПСнакопительнаяFieldSpecified;
            }
            set
            {
                this.базаДляНачисленияСтраховыхВзносовНаОПСнакопительнаяFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоНаОПСстраховаяSpecified
        {
            get
            {
                return this.начисленоНаОПСстраховаяFieldSpecified;
            }
            set
            {
                this.начисленоНаОПСстраховаяFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоНаОПСнакопительнаяSpecified
        {
            get
            {
                return this.начисленоНаОПСнакопительнаяFieldSpecified;
            }
            set
            {
                this.начисленоНаОПСнакопительнаяFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоНаОПСсСуммПревышающихSpecified
        {
            get
            {
                return this.начисленоНаОПСсСуммПревышающихFieldSpecified;
            }
            set
            {
                this.начисленоНаОПСсСуммПревышающихFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоФЛпоТарифуSpecified
        {
            get
            {
                return this.количествоФЛпоТарифуFieldSpecified;
            }
            set
            {
                this.количествоФЛпоТарифуFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоФЛпоКоторымБазаПревысилаПределSpecified
        {
            get
            {
                return this.количествоФЛпоКоторымБазаПревысилаПределFieldSpecified;
            }
            set
            {
                this.количествоФЛпоКоторымБазаПревысилаПределFieldSpecified = value;
            }
        }
    }
}
