using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2014Раздел3_4_ДляОрганизацийСМИ {
        private ТипСведенияПоВидуДеятельности2014[] сведенияПоВидуДеятельностиField;

        private decimal итогоПоВсемВидамДеятельностиField;

        private ТипСведенияИзРеестра2014 сведенияИзРеестраСМИField;

        private bool сведенияПоВидуДеятельностиFieldSpecified;

        private bool итогоПоВсемВидамДеятельностиFieldSpecified;

        private bool сведенияИзРеестраСМИFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведенияПоВидуДеятельности", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияПоВидуДеятельности2014[] СведенияПоВидуДеятельности {
            get {
                return this.сведенияПоВидуДеятельностиField;
            }
            set {
                this.сведенияПоВидуДеятельностиField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ИтогоПоВсемВидамДеятельности {
            get {
                return this.итогоПоВсемВидамДеятельностиField;
            }
            set {
                this.итогоПоВсемВидамДеятельностиField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияИзРеестра2014 СведенияИзРеестраСМИ {
            get {
                return this.сведенияИзРеестраСМИField;
            }
            set {
                this.сведенияИзРеестраСМИField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияПоВидуДеятельностиSpecified {
            get {
                return this.сведенияПоВидуДеятельностиFieldSpecified;
            }
            set {
                this.сведенияПоВидуДеятельностиFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтогоПоВсемВидамДеятельностиSpecified {
            get {
                return this.итогоПоВсемВидамДеятельностиFieldSpecified;
            }
            set {
                this.итогоПоВсемВидамДеятельностиFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияИзРеестраСМИSpecified {
            get {
                return this.сведенияИзРеестраСМИFieldSpecified;
            }
            set {
                this.сведенияИзРеестраСМИFieldSpecified = value;
            }
        }
    }
}
