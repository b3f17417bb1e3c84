namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРасчетПоТарифу {
        
        private ТипПоказательРасчетСумм выплатыИвознаграждения_ВсегоField;
        
        private ТипПоказательРасчетСумм выплатыИвознаграждения_1966старшеField;
        
        private ТипПоказательРасчетСумм выплатыИвознаграждения_1967моложеField;
        
        private ТипПоказательРасчетСумм неПодлежащиеОбложениюПоЧ1Ч2Ст9_ВсегоField;
        
        private ТипПоказательРасчетСумм неПодлежащиеОбложениюПоЧ1Ч2Ст9_1966старшеField;
        
        private ТипПоказательРасчетСумм неПодлежащиеОбложениюПоЧ1Ч2Ст9_1967моложеField;
        
        private ТипПоказательРасчетСумм неПодлежащиеОбложениюПоП1Ч3Ст9_1966старшеField;
        
        private ТипПоказательРасчетСумм неПодлежащиеОбложениюПоП1Ч3Ст9_1967моложеField;
        
        private ТипПоказательРасчетСумм неПодлежащиеОбложениюПоСт8_ВсегоField;
        
        private ТипПоказательРасчетСумм неПодлежащиеОбложениюПоСт8_1966старшеField;
        
        private ТипПоказательРасчетСумм неПодлежащиеОбложениюПоСт8_1967моложеField;
        
        private ТипПоказательРасчетСумм базаДляНачисленияСтраховыхВзносовНаОПС_1966старшеField;
        
        private ТипПоказательРасчетСумм базаДляНачисленияСтраховыхВзносовНаОПС_1967моложеField;
        
        private ТипПоказательРасчетСумм базаДляНачисленияСтраховыхВзносовНаОМСField;
        
        private bool выплатыИвознаграждения_ВсегоFieldSpecified;
        
        private bool выплатыИвознаграждения_1966старшеFieldSpecified;
        
        private bool выплатыИвознаграждения_1967моложеFieldSpecified;
        
        private bool неПодлежащиеОбложениюПоЧ1Ч2Ст9_ВсегоFieldSpecified;
        
        private bool неПодлежащиеОбложениюПоЧ1Ч2Ст9_1966старшеFieldSpecified;
        
        private bool неПодлежащиеОбложениюПоЧ1Ч2Ст9_1967моложеFieldSpecified;
        
        private bool неПодлежащиеОбложениюПоП1Ч3Ст9_1966старшеFieldSpecified;
        
        private bool неПодлежащиеОбложениюПоП1Ч3Ст9_1967моложеFieldSpecified;
        
        private bool неПодлежащиеОбложениюПоСт8_ВсегоFieldSpecified;
        
        private bool неПодлежащиеОбложениюПоСт8_1966старшеFieldSpecified;
        
        private bool неПодлежащиеОбложениюПоСт8_1967моложеFieldSpecified;
        
        private bool базаДляНачисленияСтраховыхВзносовНаОПС_1966старшеFieldSpecified;
        
        private bool базаДляНачисленияСтраховыхВзносовНаОПС_1967моложеFieldSpecified;
        
        private bool базаДляНачисленияСтраховыхВзносовНаОМСFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм ВыплатыИвознаграждения_Всего {
            get {
                return this.выплатыИвознаграждения_ВсегоField;
            }
            set {
                this.выплатыИвознаграждения_ВсегоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм ВыплатыИвознаграждения_1966старше {
            get {
                return this.выплатыИвознаграждения_1966старшеField;
            }
            set {
                this.выплатыИвознаграждения_1966старшеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм ВыплатыИвознаграждения_1967моложе {
            get {
                return this.выплатыИвознаграждения_1967моложеField;
            }
            set {
                this.выплатыИвознаграждения_1967моложеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм НеПодлежащиеОбложениюПоЧ1Ч2Ст9_Всего {
            get {
                return this.неПодлежащиеОбложениюПоЧ1Ч2Ст9_ВсегоField;
            }
            set {
                this.неПодлежащиеОбложениюПоЧ1Ч2Ст9_ВсегоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм НеПодлежащиеОбложениюПоЧ1Ч2Ст9_1966старше {
            get {
                return this.неПодлежащиеОбложениюПоЧ1Ч2Ст9_1966старшеField;
            }
            set {
                this.неПодлежащиеОбложениюПоЧ1Ч2Ст9_1966старшеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм НеПодлежащиеОбложениюПоЧ1Ч2Ст9_1967моложе {
            get {
                return this.неПодлежащиеОбложениюПоЧ1Ч2Ст9_1967моложеField;
            }
            set {
                this.неПодлежащиеОбложениюПоЧ1Ч2Ст9_1967моложеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм НеПодлежащиеОбложениюПоП1Ч3Ст9_1966старше {
            get {
                return this.неПодлежащиеОбложениюПоП1Ч3Ст9_1966старшеField;
            }
            set {
                this.неПодлежащиеОбложениюПоП1Ч3Ст9_1966старшеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм НеПодлежащиеОбложениюПоП1Ч3Ст9_1967моложе {
            get {
                return this.неПодлежащиеОбложениюПоП1Ч3Ст9_1967моложеField;
            }
            set {
                this.неПодлежащиеОбложениюПоП1Ч3Ст9_1967моложеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм НеПодлежащиеОбложениюПоСт8_Всего {
            get {
                return this.неПодлежащиеОбложениюПоСт8_ВсегоField;
            }
            set {
                this.неПодлежащиеОбложениюПоСт8_ВсегоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм НеПодлежащиеОбложениюПоСт8_1966старше {
            get {
                return this.неПодлежащиеОбложениюПоСт8_1966старшеField;
            }
            set {
                this.неПодлежащиеОбложениюПоСт8_1966старшеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм НеПодлежащиеОбложениюПоСт8_1967моложе {
            get {
                return this.неПодлежащиеОбложениюПоСт8_1967моложеField;
            }
            set {
                this.неПодлежащиеОбложениюПоСт8_1967моложеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм БазаДляНачисленияСтраховыхВзносовНаОПС_1966старше {
            get {
                return this.базаДляНачисленияСтраховыхВзносовНаОПС_1966старшеField;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовНаОПС_1966старшеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм БазаДляНачисленияСтраховыхВзносовНаОПС_1967моложе {
            get {
                return this.базаДляНачисленияСтраховыхВзносовНаОПС_1967моложеField;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовНаОПС_1967моложеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм БазаДляНачисленияСтраховыхВзносовНаОМС {
            get {
                return this.базаДляНачисленияСтраховыхВзносовНаОМСField;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовНаОМСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВыплатыИвознаграждения_ВсегоSpecified {
            get {
                return this.выплатыИвознаграждения_ВсегоFieldSpecified;
            }
            set {
                this.выплатыИвознаграждения_ВсегоFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВыплатыИвознаграждения_1966старшеSpecified {
            get {
                return this.выплатыИвознаграждения_1966старшеFieldSpecified;
            }
            set {
                this.выплатыИвознаграждения_1966старшеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВыплатыИвознаграждения_1967моложеSpecified {
            get {
                return this.выплатыИвознаграждения_1967моложеFieldSpecified;
            }
            set {
                this.выплатыИвознаграждения_1967моложеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложениюПоЧ1Ч2Ст9_ВсегоSpecified {
            get {
                return this.неПодлежащиеОбложениюПоЧ1Ч2Ст9_ВсегоFieldSpecified;
            }
            set {
                this.неПодлежащиеОбложениюПоЧ1Ч2Ст9_ВсегоFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложениюПоЧ1Ч2Ст9_1966старшеSpecified {
            get {
                return this.неПодлежащиеОбложениюПоЧ1Ч2Ст9_1966старшеFieldSpecified;
            }
            set {
                this.неПодлежащиеОбложениюПоЧ1Ч2Ст9_1966старшеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложениюПоЧ1Ч2Ст9_1967моложеSpecified {
            get {
                return this.неПодлежащиеОбложениюПоЧ1Ч2Ст9_1967моложеFieldSpecified;
            }
            set {
                this.неПодлежащиеОбложениюПоЧ1Ч2Ст9_1967моложеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложениюПоП1Ч3Ст9_1966старшеSpecified {
            get {
                return this.неПодлежащиеОбложениюПоП1Ч3Ст9_1966старшеFieldSpecified;
            }
            set {
                this.неПодлежащиеОбложениюПоП1Ч3Ст9_1966старшеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложениюПоП1Ч3Ст9_1967моложеSpecified {
            get {
                return this.неПодлежащиеОбложениюПоП1Ч3Ст9_1967моложеFieldSpecified;
            }
            set {
                this.неПодлежащиеОбложениюПоП1Ч3Ст9_1967моложеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложениюПоСт8_ВсегоSpecified {
            get {
                return this.неПодлежащиеОбложениюПоСт8_ВсегоFieldSpecified;
            }
            set {
                this.неПодлежащиеОбложениюПоСт8_ВсегоFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложениюПоСт8_1966старшеSpecified {
            get {
                return this.неПодлежащиеОбложениюПоСт8_1966старшеFieldSpecified;
            }
            set {
                this.неПодлежащиеОбложениюПоСт8_1966старшеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложениюПоСт8_1967моложеSpecified {
            get {
                return this.неПодлежащиеОбложениюПоСт8_1967моложеFieldSpecified;
            }
            set {
                this.неПодлежащиеОбложениюПоСт8_1967моложеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool БазаДляНачисленияСтраховыхВзносовНаОПС_1966старшеSpecified {
            get {
                return this.базаДляНачисленияСтраховыхВзносовНаОПС_1966старшеFieldSpecified;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовНаОПС_1966старшеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool БазаДляНачисленияСтраховыхВзносовНаОПС_1967моложеSpecified {
            get {
                return this.базаДляНачисленияСтраховыхВзносовНаОПС_1967моложеFieldSpecified;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовНаОПС_1967моложеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool БазаДляНачисленияСтраховыхВзносовНаОМСSpecified {
            get {
                return this.базаДляНачисленияСтраховыхВзносовНаОМСFieldSpecified;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовНаОМСFieldSpecified = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРасчетПоТарифу2012 {
        private ТипПоказательРасчетСумм выплатыИвознаграждения_1966старшеField;
        
        private ТипПоказательРасчетСумм выплатыИвознаграждения_1967моложеField;
        
        private ТипПоказательРасчетСумм выплатыИвознаграждения_ВременноИГField;
        
        private ТипПоказательРасчетСумм неПодлежащиеОбложению_1966старшеField;
        
        private ТипПоказательРасчетСумм неПодлежащиеОбложению_1967моложеField;
        
        private ТипПоказательРасчетСумм неПодлежащиеОбложению_ВременноИГField;
        
        private ТипПоказательРасчетСумм суммаРасходовПринимаемыхКвычету_1966старшеField;
        
        private ТипПоказательРасчетСумм суммаРасходовПринимаемыхКвычету_1967моложеField;
        
        private ТипПоказательРасчетСумм суммаРасходовПринимаемыхКвычету_ВременноИГField;
        
        private ТипПоказательРасчетСумм превышающиеПредельнуюВеличинуБазы_1966старшеField;
        
        private ТипПоказательРасчетСумм превышающиеПредельнуюВеличинуБазы_1967моложеField;
        
        private ТипПоказательРасчетСумм превышающиеПредельнуюВеличинуБазы_ВременноИГField;
        
        private ТипПоказательРасчетСумм базаДляНачисленияСтраховыхВзносовНаОПС_1966старшеField;
        
        private ТипПоказательРасчетСумм базаДляНачисленияСтраховыхВзносовНаОПС_1967моложеField;
        
        private ТипПоказательРасчетСумм начисленоНаОПСстраховаяField;
        
        private ТипПоказательРасчетСумм начисленоНаОПСнакопительнаяField;
        
        private ТипПоказательРасчетСумм начисленоНаОПСсСуммПревышающихField;
        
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
        
        private bool превышающиеПредельнуюВеличинуБазы_1966старшеFieldSpecified;
        
        private bool превышающиеПредельнуюВеличинуБазы_1967моложеFieldSpecified;
        
        private bool превышающиеПредельнуюВеличинуБазы_ВременноИГFieldSpecified;
        
        private bool базаДляНачисленияСтраховыхВзносовНаОПС_1966старшеFieldSpecified;
        
        private bool базаДляНачисленияСтраховыхВзносовНаОПС_1967моложеFieldSpecified;
        
        private bool начисленоНаОПСстраховаяFieldSpecified;
        
        private bool начисленоНаОПСнакопительнаяFieldSpecified;
        
        private bool начисленоНаОПСсСуммПревышающихFieldSpecified;
        
        private bool количествоФЛпоКоторымБазаПревысилаПределFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм ВыплатыИвознаграждения_1966старше {
            get {
                return this.выплатыИвознаграждения_1966старшеField;
            }
            set {
                this.выплатыИвознаграждения_1966старшеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм ВыплатыИвознаграждения_1967моложе {
            get {
                return this.выплатыИвознаграждения_1967моложеField;
            }
            set {
                this.выплатыИвознаграждения_1967моложеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм ВыплатыИвознаграждения_ВременноИГ {
            get {
                return this.выплатыИвознаграждения_ВременноИГField;
            }
            set {
                this.выплатыИвознаграждения_ВременноИГField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм НеПодлежащиеОбложению_1966старше {
            get {
                return this.неПодлежащиеОбложению_1966старшеField;
            }
            set {
                this.неПодлежащиеОбложению_1966старшеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм НеПодлежащиеОбложению_1967моложе {
            get {
                return this.неПодлежащиеОбложению_1967моложеField;
            }
            set {
                this.неПодлежащиеОбложению_1967моложеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм НеПодлежащиеОбложению_ВременноИГ {
            get {
                return this.неПодлежащиеОбложению_ВременноИГField;
            }
            set {
                this.неПодлежащиеОбложению_ВременноИГField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм СуммаРасходовПринимаемыхКвычету_1966старше {
            get {
                return this.суммаРасходовПринимаемыхКвычету_1966старшеField;
            }
            set {
                this.суммаРасходовПринимаемыхКвычету_1966старшеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм СуммаРасходовПринимаемыхКвычету_1967моложе {
            get {
                return this.суммаРасходовПринимаемыхКвычету_1967моложеField;
            }
            set {
                this.суммаРасходовПринимаемыхКвычету_1967моложеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм СуммаРасходовПринимаемыхКвычету_ВременноИГ {
            get {
                return this.суммаРасходовПринимаемыхКвычету_ВременноИГField;
            }
            set {
                this.суммаРасходовПринимаемыхКвычету_ВременноИГField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм ПревышающиеПредельнуюВеличинуБазы_1966старше {
            get {
                return this.превышающиеПредельнуюВеличинуБазы_1966старшеField;
            }
            set {
                this.превышающиеПредельнуюВеличинуБазы_1966старшеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм ПревышающиеПредельнуюВеличинуБазы_1967моложе {
            get {
                return this.превышающиеПредельнуюВеличинуБазы_1967моложеField;
            }
            set {
                this.превышающиеПредельнуюВеличинуБазы_1967моложеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм ПревышающиеПредельнуюВеличинуБазы_ВременноИГ {
            get {
                return this.превышающиеПредельнуюВеличинуБазы_ВременноИГField;
            }
            set {
                this.превышающиеПредельнуюВеличинуБазы_ВременноИГField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм БазаДляНачисленияСтраховыхВзносовНаОПС_1966старше {
            get {
                return this.базаДляНачисленияСтраховыхВзносовНаОПС_1966старшеField;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовНаОПС_1966старшеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм БазаДляНачисленияСтраховыхВзносовНаОПС_1967моложе {
            get {
                return this.базаДляНачисленияСтраховыхВзносовНаОПС_1967моложеField;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовНаОПС_1967моложеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм НачисленоНаОПСстраховая {
            get {
                return this.начисленоНаОПСстраховаяField;
            }
            set {
                this.начисленоНаОПСстраховаяField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм НачисленоНаОПСнакопительная {
            get {
                return this.начисленоНаОПСнакопительнаяField;
            }
            set {
                this.начисленоНаОПСнакопительнаяField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательРасчетСумм НачисленоНаОПСсСуммПревышающих {
            get {
                return this.начисленоНаОПСсСуммПревышающихField;
            }
            set {
                this.начисленоНаОПСсСуммПревышающихField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ТипПоказательЧисленность КоличествоФЛпоКоторымБазаПревысилаПредел {
            get {
                return this.количествоФЛпоКоторымБазаПревысилаПределField;
            }
            set {
                this.количествоФЛпоКоторымБазаПревысилаПределField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВыплатыИвознаграждения_1966старшеSpecified {
            get {
                return this.выплатыИвознаграждения_1966старшеFieldSpecified;
            }
            set {
                this.выплатыИвознаграждения_1966старшеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВыплатыИвознаграждения_1967моложеSpecified {
            get {
                return this.выплатыИвознаграждения_1967моложеFieldSpecified;
            }
            set {
                this.выплатыИвознаграждения_1967моложеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВыплатыИвознаграждения_ВременноИГSpecified {
            get {
                return this.выплатыИвознаграждения_ВременноИГFieldSpecified;
            }
            set {
                this.выплатыИвознаграждения_ВременноИГFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложению_1966старшеSpecified {
            get {
                return this.неПодлежащиеОбложению_1966старшеFieldSpecified;
            }
            set {
                this.неПодлежащиеОбложению_1966старшеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложению_1967моложеSpecified {
            get {
                return this.неПодлежащиеОбложению_1967моложеFieldSpecified;
            }
            set {
                this.неПодлежащиеОбложению_1967моложеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложению_ВременноИГSpecified {
            get {
                return this.неПодлежащиеОбложению_ВременноИГFieldSpecified;
            }
            set {
                this.неПодлежащиеОбложению_ВременноИГFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаРасходовПринимаемыхКвычету_1966старшеSpecified {
            get {
                return this.суммаРасходовПринимаемыхКвычету_1966старшеFieldSpecified;
            }
            set {
                this.суммаРасходовПринимаемыхКвычету_1966старшеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаРасходовПринимаемыхКвычету_1967моложеSpecified {
            get {
                return this.суммаРасходовПринимаемыхКвычету_1967моложеFieldSpecified;
            }
            set {
                this.суммаРасходовПринимаемыхКвычету_1967моложеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаРасходовПринимаемыхКвычету_ВременноИГSpecified {
            get {
                return this.суммаРасходовПринимаемыхКвычету_ВременноИГFieldSpecified;
            }
            set {
                this.суммаРасходовПринимаемыхКвычету_ВременноИГFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПревышающиеПредельнуюВеличинуБазы_1966старшеSpecified {
            get {
                return this.превышающиеПредельнуюВеличинуБазы_1966старшеFieldSpecified;
            }
            set {
                this.превышающиеПредельнуюВеличинуБазы_1966старшеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПревышающиеПредельнуюВеличинуБазы_1967моложеSpecified {
            get {
                return this.превышающиеПредельнуюВеличинуБазы_1967моложеFieldSpecified;
            }
            set {
                this.превышающиеПредельнуюВеличинуБазы_1967моложеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПревышающиеПредельнуюВеличинуБазы_ВременноИГSpecified {
            get {
                return this.превышающиеПредельнуюВеличинуБазы_ВременноИГFieldSpecified;
            }
            set {
                this.превышающиеПредельнуюВеличинуБазы_ВременноИГFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool БазаДляНачисленияСтраховыхВзносовНаОПС_1966старшеSpecified {
            get {
                return this.базаДляНачисленияСтраховыхВзносовНаОПС_1966старшеFieldSpecified;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовНаОПС_1966старшеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool БазаДляНачисленияСтраховыхВзносовНаОПС_1967моложеSpecified {
            get {
                return this.базаДляНачисленияСтраховыхВзносовНаОПС_1967моложеFieldSpecified;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовНаОПС_1967моложеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоНаОПСстраховаяSpecified {
            get {
                return this.начисленоНаОПСстраховаяFieldSpecified;
            }
            set {
                this.начисленоНаОПСстраховаяFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоНаОПСнакопительнаяSpecified {
            get {
                return this.начисленоНаОПСнакопительнаяFieldSpecified;
            }
            set {
                this.начисленоНаОПСнакопительнаяFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоНаОПСсСуммПревышающихSpecified {
            get {
                return this.начисленоНаОПСсСуммПревышающихFieldSpecified;
            }
            set {
                this.начисленоНаОПСсСуммПревышающихFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоФЛпоКоторымБазаПревысилаПределSpecified {
            get {
                return this.количествоФЛпоКоторымБазаПревысилаПределFieldSpecified;
            }
            set {
                this.количествоФЛпоКоторымБазаПревысилаПределFieldSpecified = value;
            }
        }
    }
}
