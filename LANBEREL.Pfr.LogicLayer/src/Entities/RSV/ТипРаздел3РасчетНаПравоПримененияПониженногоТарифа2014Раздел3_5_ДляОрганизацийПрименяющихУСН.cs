using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2014Раздел3_5_ДляОрганизацийПрименяющихУСН {
        private ТипСуммаДоходаПоСтатье346_15НКвсего суммаДоходаПоСтатье346_15НКвсегоField;

        private ТипСуммаДоходаПоСтатье346_15НКвсего суммаДоходаПоСтатье58ИзНихField;

        private ТипДоляДоходаПоСтатье58 доляДоходаПоСтатье58Field;

        private bool суммаДоходаПоСтатье346_15НКвсегоFieldSpecified;

        private bool суммаДоходаПоСтатье58ИзНихFieldSpecified;

        private bool доляДоходаПоСтатье58FieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоходаПоСтатье346_15НКвсего СуммаДоходаПоСтатье346_15НКвсего {
            get {
                return this.суммаДоходаПоСтатье346_15НКвсегоField;
            }
            set {
                this.суммаДоходаПоСтатье346_15НКвсегоField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоходаПоСтатье346_15НКвсего СуммаДоходаПоСтатье58ИзНих {
            get {
                return this.суммаДоходаПоСтатье58ИзНихField;
            }
            set {
                this.суммаДоходаПоСтатье58ИзНихField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДоляДоходаПоСтатье58 ДоляДоходаПоСтатье58 {
            get {
                return this.доляДоходаПоСтатье58Field;
            }
            set {
                this.доляДоходаПоСтатье58Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходаПоСтатье346_15НКвсегоSpecified {
            get {
                return this.суммаДоходаПоСтатье346_15НКвсегоFieldSpecified;
            }
            set {
                this.суммаДоходаПоСтатье346_15НКвсегоFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходаПоСтатье58ИзНихSpecified {
            get {
                return this.суммаДоходаПоСтатье58ИзНихFieldSpecified;
            }
            set {
                this.суммаДоходаПоСтатье58ИзНихFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоляДоходаПоСтатье58Specified {
            get {
                return this.доляДоходаПоСтатье58FieldSpecified;
            }
            set {
                this.доляДоходаПоСтатье58FieldSpecified = value;
            }
        }
    }
}
