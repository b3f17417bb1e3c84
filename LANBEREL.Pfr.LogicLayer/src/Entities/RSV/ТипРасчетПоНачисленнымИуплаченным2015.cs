#pragma warning disable 1591

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипРасчетПоНачисленнымИуплаченным2015 {
        
        private ТипРасчетПоНачисленнымИуплаченным2015КодСтроки кодСтрокиField;

        private decimal страховыеВзносыОПСField;

        private bool страховыеВзносыОПСFieldSpecified;

        private decimal оПСстраховаяЧастьField;

        private bool оПСстраховаяЧастьFieldSpecified;

        private decimal оПСнакопительнаяЧастьField;

        private bool оПСнакопительнаяЧастьFieldSpecified;

        private decimal взносыПоДопТарифу1Field;

        private bool взносыПоДопТарифу1FieldSpecified;

        private decimal взносыПоДопТарифу2_18Field;

        private bool взносыПоДопТарифу2_18FieldSpecified;

        private decimal страховыеВзносыОМСField;

        private bool страховыеВзносыОМСFieldSpecified;

        private bool кодСтрокиFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2015КодСтроки КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СтраховыеВзносыОПС {
            get {
                return this.страховыеВзносыОПСField;
            }
            set {
                this.страховыеВзносыОПСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтраховыеВзносыОПСSpecified {
            get {
                return this.страховыеВзносыОПСFieldSpecified;
            }
            set {
                this.страховыеВзносыОПСFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСстраховаяЧасть {
            get {
                return this.оПСстраховаяЧастьField;
            }
            set {
                this.оПСстраховаяЧастьField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОПСстраховаяЧастьSpecified {
            get {
                return this.оПСстраховаяЧастьFieldSpecified;
            }
            set {
                this.оПСстраховаяЧастьFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСнакопительнаяЧасть {
            get {
                return this.оПСнакопительнаяЧастьField;
            }
            set {
                this.оПСнакопительнаяЧастьField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОПСнакопительнаяЧастьSpecified {
            get {
                return this.оПСнакопительнаяЧастьFieldSpecified;
            }
            set {
                this.оПСнакопительнаяЧастьFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ВзносыПоДопТарифу1 {
            get {
                return this.взносыПоДопТарифу1Field;
            }
            set {
                this.взносыПоДопТарифу1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВзносыПоДопТарифу1Specified {
            get {
                return this.взносыПоДопТарифу1FieldSpecified;
            }
            set {
                this.взносыПоДопТарифу1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ВзносыПоДопТарифу2_18 {
            get {
                return this.взносыПоДопТарифу2_18Field;
            }
            set {
                this.взносыПоДопТарифу2_18Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВзносыПоДопТарифу2_18Specified {
            get {
                return this.взносыПоДопТарифу2_18FieldSpecified;
            }
            set {
                this.взносыПоДопТарифу2_18FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СтраховыеВзносыОМС {
            get {
                return this.страховыеВзносыОМСField;
            }
            set {
                this.страховыеВзносыОМСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтраховыеВзносыОМСSpecified {
            get {
                return this.страховыеВзносыОМСFieldSpecified;
            }
            set {
                this.страховыеВзносыОМСFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодСтрокиSpecified {
            get {
                return this.кодСтрокиFieldSpecified;
            }
            set {
                this.кодСтрокиFieldSpecified = value;
            }
        }
    }
}

#pragma warning restore 1591
