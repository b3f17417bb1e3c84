namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРаздел5СведенияОВыплатахВпользуОбучающихся2014 {
        
        private ulong количествоОбучающихсяField;
        
        private ТипСведенияОбОбучающемся[] сведенияОбОбучающемсяField;
        
        private ТипРасчетСумм итогоВыплатField;
        
        private ТипСведенияИзРеестраМДОО сведенияИзРеестраМДООField;

        private bool количествоОбучающихсяFieldSpecified;

        private bool сведенияОбОбучающемсяFieldSpecified;

        private bool итогоВыплатFieldSpecified;

        private bool сведенияИзРеестраМДООFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong КоличествоОбучающихся {
            get {
                return this.количествоОбучающихсяField;
            }
            set {
                this.количествоОбучающихсяField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведенияОбОбучающемся", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияОбОбучающемся[] СведенияОбОбучающемся {
            get {
                return this.сведенияОбОбучающемсяField;
            }
            set {
                this.сведенияОбОбучающемсяField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетСумм ИтогоВыплат {
            get {
                return this.итогоВыплатField;
            }
            set {
                this.итогоВыплатField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияИзРеестраМДОО СведенияИзРеестраМДОО {
            get {
                return this.сведенияИзРеестраМДООField;
            }
            set {
                this.сведенияИзРеестраМДООField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоОбучающихсяSpecified {
            get {
                return this.количествоОбучающихсяFieldSpecified;
            }
            set {
                this.количествоОбучающихсяFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияОбОбучающемсяSpecified {
            get {
                return this.сведенияОбОбучающемсяFieldSpecified;
            }
            set {
                this.сведенияОбОбучающемсяFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтогоВыплатSpecified {
            get {
                return this.итогоВыплатFieldSpecified;
            }
            set {
                this.итогоВыплатFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияИзРеестраМДООSpecified {
            get {
                return this.сведенияИзРеестраМДООFieldSpecified;
            }
            set {
                this.сведенияИзРеестраМДООFieldSpecified = value;
            }
        }
    }
}
