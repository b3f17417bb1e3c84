using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипЧисленностьРаботниковПоИтогамПериодов2014 {
        private ТипЧисленностьРаботниковПоИтогамПериодов2014КодСтроки кодСтрокиField;

        private ulong количествоЗЛпоПредшествующемуField;

        private ulong количествоЗЛпоТекущемуField;

        private bool кодСтрокиFieldSpecified;

        private bool количествоЗЛпоПредшествующемуFieldSpecified;

        private bool количествоЗЛпоТекущемуFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипЧисленностьРаботниковПоИтогамПериодов2014КодСтроки КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong КоличествоЗЛпоПредшествующему {
            get {
                return this.количествоЗЛпоПредшествующемуField;
            }
            set {
                this.количествоЗЛпоПредшествующемуField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong КоличествоЗЛпоТекущему {
            get {
                return this.количествоЗЛпоТекущемуField;
            }
            set {
                this.количествоЗЛпоТекущемуField = value;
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
        public bool КоличествоЗЛпоПредшествующемуSpecified {
            get {
                return this.количествоЗЛпоПредшествующемуFieldSpecified;
            }
            set {
                this.количествоЗЛпоПредшествующемуFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоЗЛпоТекущемуSpecified {
            get {
                return this.количествоЗЛпоТекущемуFieldSpecified;
            }
            set {
                this.количествоЗЛпоТекущемуFieldSpecified = value;
            }
        }
    }
}
