namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипИтогоДоначислено {
        
        private decimal оПСстраховаяЧастьField;
        
        private decimal оПСнакопительнаяЧастьField;
        
        private decimal страховыеВзносыОМСField;
        
        private bool оПСстраховаяЧастьFieldSpecified;
        
        private bool оПСнакопительнаяЧастьFieldSpecified;
        
        private bool страховыеВзносыОМСFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСстраховаяЧасть {
            get {
                return this.оПСстраховаяЧастьField;
            }
            set {
                this.оПСстраховаяЧастьField = value;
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
        public bool ОПСстраховаяЧастьSpecified {
            get {
                return this.оПСстраховаяЧастьFieldSpecified;
            }
            set {
                this.оПСстраховаяЧастьFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтраховыеВзносыОМСSpecified {
            get {
                return this.страховыеВзносыОМСFieldSpecified;
            }
            set {
                this.страховыеВзносыОМСFieldSpecified = value;
            }
        }
    }
}
