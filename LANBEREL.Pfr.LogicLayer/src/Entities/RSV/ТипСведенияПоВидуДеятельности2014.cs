using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипСведенияПоВидуДеятельности2014
    {
        private decimal номерППField;

        private string наименованиеВидаЭДField;

        private string кодПоОКВЭДField;

        private decimal доходыПоВидуЭДField;

        private decimal доляДоходовПоВидуЭДField;

        private bool номерППFieldSpecified;

        private bool наименованиеВидаЭДFieldSpecified;

        private bool кодПоОКВЭДFieldSpecified;

        private bool доходыПоВидуЭДFieldSpecified;

        private bool доляДоходовПоВидуЭДFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal НомерПП {
            get {
                return this.номерППField;
            }
            set {
                this.номерППField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string НаименованиеВидаЭД {
            get {
                return this.наименованиеВидаЭДField;
            }
            set {
                this.наименованиеВидаЭДField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string КодПоОКВЭД {
            get {
                return this.кодПоОКВЭДField;
            }
            set {
                this.кодПоОКВЭДField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоходыПоВидуЭД {
            get {
                return this.доходыПоВидуЭДField;
            }
            set {
                this.доходыПоВидуЭДField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоляДоходовПоВидуЭД {
            get {
                return this.доляДоходовПоВидуЭДField;
            }
            set {
                this.доляДоходовПоВидуЭДField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерППSpecified {
            get {
                return this.номерППFieldSpecified;
            }
            set {
                this.номерППFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НаименованиеВидаЭДSpecified {
            get {
                return this.наименованиеВидаЭДFieldSpecified;
            }
            set {
                this.наименованиеВидаЭДFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодПоОКВЭДSpecified {
            get {
                return this.кодПоОКВЭДFieldSpecified;
            }
            set {
                this.кодПоОКВЭДFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоходыПоВидуЭДSpecified {
            get {
                return this.доходыПоВидуЭДFieldSpecified;
            }
            set {
                this.доходыПоВидуЭДFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоляДоходовПоВидуЭДSpecified {
            get {
                return this.доляДоходовПоВидуЭДFieldSpecified;
            }
            set {
                this.доляДоходовПоВидуЭДFieldSpecified = value;
            }
        }
    }
}
