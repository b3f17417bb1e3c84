namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2015Раздел3_3_ДляОрганизацийИТ {
        
        private ТипСуммаДоходовПоИтогамПериодов2014 суммаДоходовПоНКвсегоField;
        
        private ТипСуммаДоходовПоИтогамПериодов2014 суммаДоходовИТизНихField;
        
        private ТипДоляДоходовПоИтогамПериодов2014 доляДоходовИТField;
        
        private ТипЧисленностьРаботниковПоИтогамПериодов2014 численностьРаботниковИТField;
        
        private ТипСведенияИзРеестра2014 сведенияИзРеестраИТField;
        
        private bool суммаДоходовПоНКвсегоFieldSpecified;
        
        private bool суммаДоходовИТизНихFieldSpecified;
        
        private bool доляДоходовИТFieldSpecified;
        
        private bool численностьРаботниковИТFieldSpecified;
        
        private bool сведенияИзРеестраИТFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоходовПоИтогамПериодов2014 СуммаДоходовПоНКвсего {
            get {
                return this.суммаДоходовПоНКвсегоField;
            }
            set {
                this.суммаДоходовПоНКвсегоField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоходовПоИтогамПериодов2014 СуммаДоходовИТизНих {
            get {
                return this.суммаДоходовИТизНихField;
            }
            set {
                this.суммаДоходовИТизНихField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДоляДоходовПоИтогамПериодов2014 ДоляДоходовИТ {
            get {
                return this.доляДоходовИТField;
            }
            set {
                this.доляДоходовИТField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипЧисленностьРаботниковПоИтогамПериодов2014 ЧисленностьРаботниковИТ {
            get {
                return this.численностьРаботниковИТField;
            }
            set {
                this.численностьРаботниковИТField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияИзРеестра2014 СведенияИзРеестраИТ {
            get {
                return this.сведенияИзРеестраИТField;
            }
            set {
                this.сведенияИзРеестраИТField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходовПоНКвсегоSpecified {
            get {
                return this.суммаДоходовПоНКвсегоFieldSpecified;
            }
            set {
                this.суммаДоходовПоНКвсегоFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходовИТизНихSpecified {
            get {
                return this.суммаДоходовИТизНихFieldSpecified;
            }
            set {
                this.суммаДоходовИТизНихFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоляДоходовИТSpecified {
            get {
                return this.доляДоходовИТFieldSpecified;
            }
            set {
                this.доляДоходовИТFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ЧисленностьРаботниковИТSpecified {
            get {
                return this.численностьРаботниковИТFieldSpecified;
            }
            set {
                this.численностьРаботниковИТFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияИзРеестраИТSpecified {
            get {
                return this.сведенияИзРеестраИТFieldSpecified;
            }
            set {
                this.сведенияИзРеестраИТFieldSpecified = value;
            }
        }
    }
}
