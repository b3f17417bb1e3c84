using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипСведенияИзРеестра2014 {
        private ТипСведенияИзРеестра2014КодСтроки кодСтрокиField;

        private string датаЗаписиВреестреField;

        private string номерЗаписиВреестреField;

        private bool кодСтрокиFieldSpecified;

        private bool датаЗаписиВреестреFieldSpecified;

        private bool номерЗаписиВреестреFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияИзРеестра2014КодСтроки КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ДатаЗаписиВреестре {
            get {
                return this.датаЗаписиВреестреField;
            }
            set {
                this.датаЗаписиВреестреField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string НомерЗаписиВреестре {
            get {
                return this.номерЗаписиВреестреField;
            }
            set {
                this.номерЗаписиВреестреField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодСтрокиSpecified {
            get {
                return this.кодСтрокиFieldSpecified;
            }
            set {
                this.кодСтрокиFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДатаЗаписиВреестреSpecified {
            get {
                return this.датаЗаписиВреестреFieldSpecified;
            }
            set {
                this.датаЗаписиВреестреFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерЗаписиВреестреSpecified {
            get {
                return this.номерЗаписиВреестреFieldSpecified;
            }
            set {
                this.номерЗаписиВреестреFieldSpecified = value;
            }
        }
    }
}
