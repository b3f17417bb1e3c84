namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРаздел4СуммыДоначисленныхСтраховыхВзносов {
        
        private ТипСуммаДоначисленныхВзносовЗаПериод[] суммаДоначисленныхВзносовЗаПериодField;
        
        private ТипИтогоДоначислено итогоДоначисленоField;
        
        private bool суммаДоначисленныхВзносовЗаПериодFieldSpecified;
        
        private bool итогоДоначисленоFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("СуммаДоначисленныхВзносовЗаПериод", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоначисленныхВзносовЗаПериод[] СуммаДоначисленныхВзносовЗаПериод {
            get {
                return this.суммаДоначисленныхВзносовЗаПериодField;
            }
            set {
                this.суммаДоначисленныхВзносовЗаПериодField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипИтогоДоначислено ИтогоДоначислено {
            get {
                return this.итогоДоначисленоField;
            }
            set {
                this.итогоДоначисленоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоначисленныхВзносовЗаПериодSpecified {
            get {
                return this.суммаДоначисленныхВзносовЗаПериодFieldSpecified;
            }
            set {
                this.суммаДоначисленныхВзносовЗаПериодFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтогоДоначисленоSpecified {
            get {
                return this.итогоДоначисленоFieldSpecified;
            }
            set {
                this.итогоДоначисленоFieldSpecified = value;
            }
        }
    }
}
