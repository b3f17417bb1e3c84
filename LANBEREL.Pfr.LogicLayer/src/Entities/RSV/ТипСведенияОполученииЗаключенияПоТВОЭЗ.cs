namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипСведенияОполученииЗаключенияПоТВОЭЗ
    {
        private string кодСтрокиField;
        
        private string датаПолученияПоложЗаключенияField;
        
        private string номерЗаключенияField;
        
        private bool кодСтрокиFieldSpecified;
        
        private bool датаПолученияПоложЗаключенияFieldSpecified;
        
        private bool номерЗаключенияFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ДатаПолученияПоложЗаключения {
            get {
                return this.датаПолученияПоложЗаключенияField;
            }
            set {
                this.датаПолученияПоложЗаключенияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string НомерЗаключения {
            get {
                return this.номерЗаключенияField;
            }
            set {
                this.номерЗаключенияField = value;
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДатаПолученияПоложЗаключенияSpecified {
            get {
                return this.датаПолученияПоложЗаключенияFieldSpecified;
            }
            set {
                this.датаПолученияПоложЗаключенияFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерЗаключенияSpecified {
            get {
                return this.номерЗаключенияFieldSpecified;
            }
            set {
                this.номерЗаключенияFieldSpecified = value;
            }
        }
    }
}
