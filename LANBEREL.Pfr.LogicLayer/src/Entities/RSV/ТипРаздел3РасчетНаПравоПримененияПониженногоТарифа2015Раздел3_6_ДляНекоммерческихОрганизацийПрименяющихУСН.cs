namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2015Раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСН {
        
        private ТипСуммаДоходовПоИтогамПериодов2014 суммаДоходовВсегоField;
        
        private ТипСуммаДоходовПоИтогамПериодов2014 суммаДоходовВвидеЦелевыхПоступленийField;
        
        private ТипСуммаДоходовПоИтогамПериодов2014 суммаДоходовВвидеГрантовField;
        
        private ТипСуммаДоходовПоИтогамПериодов2014 суммаДоходовОтОсуществленияОпределенныхВЭДField;
        
        private ТипДоляДоходовПоИтогамПериодов доляДоходовField;
        
        private bool суммаДоходовВсегоFieldSpecified;
        
        private bool суммаДоходовВвидеЦелевыхПоступленийFieldSpecified;
        
        private bool суммаДоходовВвидеГрантовFieldSpecified;
        
        private bool суммаДоходовОтОсуществленияОпределенныхВЭДFieldSpecified;
        
        private bool доляДоходовFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоходовПоИтогамПериодов2014 СуммаДоходовВсего {
            get {
                return this.суммаДоходовВсегоField;
            }
            set {
                this.суммаДоходовВсегоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоходовПоИтогамПериодов2014 СуммаДоходовВвидеЦелевыхПоступлений {
            get {
                return this.суммаДоходовВвидеЦелевыхПоступленийField;
            }
            set {
                this.суммаДоходовВвидеЦелевыхПоступленийField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоходовПоИтогамПериодов2014 СуммаДоходовВвидеГрантов {
            get {
                return this.суммаДоходовВвидеГрантовField;
            }
            set {
                this.суммаДоходовВвидеГрантовField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоходовПоИтогамПериодов2014 СуммаДоходовОтОсуществленияОпределенныхВЭД {
            get {
                return this.суммаДоходовОтОсуществленияОпределенныхВЭДField;
            }
            set {
                this.суммаДоходовОтОсуществленияОпределенныхВЭДField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДоляДоходовПоИтогамПериодов ДоляДоходов {
            get {
                return this.доляДоходовField;
            }
            set {
                this.доляДоходовField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходовВсегоSpecified {
            get {
                return this.суммаДоходовВсегоFieldSpecified;
            }
            set {
                this.суммаДоходовВсегоFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходовВвидеЦелевыхПоступленийSpecified {
            get {
                return this.суммаДоходовВвидеЦелевыхПоступленийFieldSpecified;
            }
            set {
                this.суммаДоходовВвидеЦелевыхПоступленийFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходовВвидеГрантовSpecified {
            get {
                return this.суммаДоходовВвидеГрантовFieldSpecified;
            }
            set {
                this.суммаДоходовВвидеГрантовFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходовОтОсуществленияОпределенныхВЭДSpecified {
            get {
                return this.суммаДоходовОтОсуществленияОпределенныхВЭДFieldSpecified;
            }
            set {
                this.суммаДоходовОтОсуществленияОпределенныхВЭДFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоляДоходовSpecified {
            get {
                return this.доляДоходовFieldSpecified;
            }
            set {
                this.доляДоходовFieldSpecified = value;
            }
        }
    }
}
