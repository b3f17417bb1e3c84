namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_2 {
        
        private ТипПоказательРасчетСумм2014 суммаВыплатИвознагражденийПоДопТарифуField;
        
        private ТипПоказательРасчетСумм2014 неПодлежащиеОбложениюПоДопТарифуField;
        
        private ТипПоказательРасчетСумм2014 базаДляНачисленияСтраховыхВзносовПоДопТарифуField;
        
        private ТипПоказательРасчетСумм2014 начисленоПоДопТарифуField;
        
        private ТипПоказательЧисленность количествоФЛпоДопТарифуField;
        
        private bool суммаВыплатИвознагражденийПоДопТарифуFieldSpecified;
        
        private bool неПодлежащиеОбложениюПоДопТарифуFieldSpecified;
        
        private bool базаДляНачисленияСтраховыхВзносовПоДопТарифуFieldSpecified;
        
        private bool начисленоПоДопТарифуFieldSpecified;
        
        private bool количествоФЛпоДопТарифуFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 СуммаВыплатИвознагражденийПоДопТарифу {
            get {
                return this.суммаВыплатИвознагражденийПоДопТарифуField;
            }
            set {
                this.суммаВыплатИвознагражденийПоДопТарифуField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 НеПодлежащиеОбложениюПоДопТарифу {
            get {
                return this.неПодлежащиеОбложениюПоДопТарифуField;
            }
            set {
                this.неПодлежащиеОбложениюПоДопТарифуField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 БазаДляНачисленияСтраховыхВзносовПоДопТарифу {
            get {
                return this.базаДляНачисленияСтраховыхВзносовПоДопТарифуField;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовПоДопТарифуField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 НачисленоПоДопТарифу {
            get {
                return this.начисленоПоДопТарифуField;
            }
            set {
                this.начисленоПоДопТарифуField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательЧисленность КоличествоФЛпоДопТарифу {
            get {
                return this.количествоФЛпоДопТарифуField;
            }
            set {
                this.количествоФЛпоДопТарифуField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаВыплатИвознагражденийПоДопТарифуSpecified {
            get {
                return this.суммаВыплатИвознагражденийПоДопТарифуFieldSpecified;
            }
            set {
                this.суммаВыплатИвознагражденийПоДопТарифуFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложениюПоДопТарифуSpecified {
            get {
                return this.неПодлежащиеОбложениюПоДопТарифуFieldSpecified;
            }
            set {
                this.неПодлежащиеОбложениюПоДопТарифуFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool БазаДляНачисленияСтраховыхВзносовПоДопТарифуSpecified {
            get {
                return this.базаДляНачисленияСтраховыхВзносовПоДопТарифуFieldSpecified;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовПоДопТарифуFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоПоДопТарифуSpecified {
            get {
                return this.начисленоПоДопТарифуFieldSpecified;
            }
            set {
                this.начисленоПоДопТарифуFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоФЛпоДопТарифуSpecified {
            get {
                return this.количествоФЛпоДопТарифуFieldSpecified;
            }
            set {
                this.количествоФЛпоДопТарифуFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_3 {
        
        private ТипПоказательРасчетСумм2014 суммаВыплатИвознагражденийПоДопТарифуField;
        
        private ТипПоказательРасчетСумм2014 неПодлежащиеОбложениюПоДопТарифуField;
        
        private ТипПоказательРасчетСумм2014 базаДляНачисленияСтраховыхВзносовПоДопТарифуField;
        
        private ТипПоказательРасчетСумм2014 начисленоПоДопТарифуField;
        
        private ТипПоказательЧисленность количествоФЛпоДопТарифуField;
        
        private bool суммаВыплатИвознагражденийПоДопТарифуFieldSpecified;
        
        private bool неПодлежащиеОбложениюПоДопТарифуFieldSpecified;
        
        private bool базаДляНачисленияСтраховыхВзносовПоДопТарифуFieldSpecified;
        
        private bool начисленоПоДопТарифуFieldSpecified;
        
        private bool количествоФЛпоДопТарифуFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 СуммаВыплатИвознагражденийПоДопТарифу {
            get {
                return this.суммаВыплатИвознагражденийПоДопТарифуField;
            }
            set {
                this.суммаВыплатИвознагражденийПоДопТарифуField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 НеПодлежащиеОбложениюПоДопТарифу {
            get {
                return this.неПодлежащиеОбложениюПоДопТарифуField;
            }
            set {
                this.неПодлежащиеОбложениюПоДопТарифуField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 БазаДляНачисленияСтраховыхВзносовПоДопТарифу {
            get {
                return this.базаДляНачисленияСтраховыхВзносовПоДопТарифуField;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовПоДопТарифуField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 НачисленоПоДопТарифу {
            get {
                return this.начисленоПоДопТарифуField;
            }
            set {
                this.начисленоПоДопТарифуField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательЧисленность КоличествоФЛпоДопТарифу {
            get {
                return this.количествоФЛпоДопТарифуField;
            }
            set {
                this.количествоФЛпоДопТарифуField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаВыплатИвознагражденийПоДопТарифуSpecified {
            get {
                return this.суммаВыплатИвознагражденийПоДопТарифуFieldSpecified;
            }
            set {
                this.суммаВыплатИвознагражденийПоДопТарифуFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложениюПоДопТарифуSpecified {
            get {
                return this.неПодлежащиеОбложениюПоДопТарифуFieldSpecified;
            }
            set {
                this.неПодлежащиеОбложениюПоДопТарифуFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool БазаДляНачисленияСтраховыхВзносовПоДопТарифуSpecified {
            get {
                return this.базаДляНачисленияСтраховыхВзносовПоДопТарифуFieldSpecified;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовПоДопТарифуFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоПоДопТарифуSpecified {
            get {
                return this.начисленоПоДопТарифуFieldSpecified;
            }
            set {
                this.начисленоПоДопТарифуFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоФЛпоДопТарифуSpecified {
            get {
                return this.количествоФЛпоДопТарифуFieldSpecified;
            }
            set {
                this.количествоФЛпоДопТарифуFieldSpecified = value;
            }
        }

    }
}
