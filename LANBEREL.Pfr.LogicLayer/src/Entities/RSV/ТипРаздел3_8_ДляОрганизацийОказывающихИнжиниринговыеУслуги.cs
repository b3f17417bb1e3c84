namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРаздел3_8_ДляОрганизацийОказывающихИнжиниринговыеУслуги
    {
        private ТипСуммаДоходовПоИтогамПериодов суммаДоходовПоНКвсегоField;
        
        private ТипСуммаДоходовПоИтогамПериодов суммаДоходовОтИнжинирингаИзНихField;
        
        private ТипДоляДоходовПоИтогамПериодов доляДоходовИнжинирингField;
        
        private ТипЧисленностьРаботниковПоИтогамПериодов средняяЧисленностьРаботниковИнжинирингField;
        
        private ТипСведенияОполученииЗаключенияПоТВОЭЗ сведенияОполученииЗаключенияПоТВОЭЗField;
        
        private bool суммаДоходовПоНКвсегоFieldSpecified;
        
        private bool суммаДоходовОтИнжинирингаИзНихFieldSpecified;
        
        private bool доляДоходовИнжинирингFieldSpecified;
        
        private bool средняяЧисленностьРаботниковИнжинирингFieldSpecified;
        
        private bool сведенияОполученииЗаключенияПоТВОЭЗFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоходовПоИтогамПериодов СуммаДоходовПоНКвсего {
            get {
                return this.суммаДоходовПоНКвсегоField;
            }
            set {
                this.суммаДоходовПоНКвсегоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоходовПоИтогамПериодов СуммаДоходовОтИнжинирингаИзНих {
            get {
                return this.суммаДоходовОтИнжинирингаИзНихField;
            }
            set {
                this.суммаДоходовОтИнжинирингаИзНихField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДоляДоходовПоИтогамПериодов ДоляДоходовИнжиниринг {
            get {
                return this.доляДоходовИнжинирингField;
            }
            set {
                this.доляДоходовИнжинирингField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипЧисленностьРаботниковПоИтогамПериодов СредняяЧисленностьРаботниковИнжиниринг {
            get {
                return this.средняяЧисленностьРаботниковИнжинирингField;
            }
            set {
                this.средняяЧисленностьРаботниковИнжинирингField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияОполученииЗаключенияПоТВОЭЗ СведенияОполученииЗаключенияПоТВОЭЗ {
            get {
                return this.сведенияОполученииЗаключенияПоТВОЭЗField;
            }
            set {
                this.сведенияОполученииЗаключенияПоТВОЭЗField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходовПоНКвсегоSpecified {
            get {
                return this.суммаДоходовПоНКвсегоFieldSpecified;
            }
            set {
                this.суммаДоходовПоНКвсегоFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходовОтИнжинирингаИзНихSpecified {
            get {
                return this.суммаДоходовОтИнжинирингаИзНихFieldSpecified;
            }
            set {
                this.суммаДоходовОтИнжинирингаИзНихFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоляДоходовИнжинирингSpecified {
            get {
                return this.доляДоходовИнжинирингFieldSpecified;
            }
            set {
                this.доляДоходовИнжинирингFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СредняяЧисленностьРаботниковИнжинирингSpecified {
            get {
                return this.средняяЧисленностьРаботниковИнжинирингFieldSpecified;
            }
            set {
                this.средняяЧисленностьРаботниковИнжинирингFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияОполученииЗаключенияПоТВОЭЗSpecified {
            get {
                return this.сведенияОполученииЗаключенияПоТВОЭЗFieldSpecified;
            }
            set {
                this.сведенияОполученииЗаключенияПоТВОЭЗFieldSpecified = value;
            }
        }
    }
}
