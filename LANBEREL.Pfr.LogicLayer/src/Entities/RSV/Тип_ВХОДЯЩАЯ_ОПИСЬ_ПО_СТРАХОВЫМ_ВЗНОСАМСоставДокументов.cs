using System.Xml.Serialization;


namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Тип_ВХОДЯЩАЯ_ОПИСЬ_ПО_СТРАХОВЫМ_ВЗНОСАМСоставДокументов {
        
        private Тип_ВХОДЯЩАЯ_ОПИСЬ_ПО_СТРАХОВЫМ_ВЗНОСАМСоставДокументовКоличество количествоField;
        
        private Тип_ВХОДЯЩАЯ_ОПИСЬ_ПО_СТРАХОВЫМ_ВЗНОСАМСоставДокументовНаличиеДокументов наличиеДокументовField;

        private bool количествоFieldSpecified;

        private bool наличиеДокументовFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Тип_ВХОДЯЩАЯ_ОПИСЬ_ПО_СТРАХОВЫМ_ВЗНОСАМСоставДокументовКоличество Количество {
            get {
                return this.количествоField;
            }
            set {
                this.количествоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Тип_ВХОДЯЩАЯ_ОПИСЬ_ПО_СТРАХОВЫМ_ВЗНОСАМСоставДокументовНаличиеДокументов НаличиеДокументов {
            get {
                return this.наличиеДокументовField;
            }
            set {
                this.наличиеДокументовField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоSpecified {
            get {
                return this.количествоFieldSpecified;
            }
            set {
                this.количествоFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НаличиеДокументовSpecified {
            get {
                return this.наличиеДокументовFieldSpecified;
            }
            set {
                this.наличиеДокументовFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Тип_ВХОДЯЩАЯ_ОПИСЬ_ПО_СТРАХОВЫМ_ВЗНОСАМСоставДокументовНаличиеДокументов {
        
        private Тип_ВХОДЯЩАЯ_ОПИСЬ_ПО_СТРАХОВЫМ_ВЗНОСАМСоставДокументовНаличиеДокументовТипДокумента типДокументаField;
        
        private string количествоField;

        private bool типДокументаFieldSpecified;

        private bool количествоFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Тип_ВХОДЯЩАЯ_ОПИСЬ_ПО_СТРАХОВЫМ_ВЗНОСАМСоставДокументовНаличиеДокументовТипДокумента ТипДокумента {
            get {
                return this.типДокументаField;
            }
            set {
                this.типДокументаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
        public string Количество {
            get {
                return this.количествоField;
            }
            set {
                this.количествоField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ТипДокументаSpecified {
            get {
                return this.типДокументаFieldSpecified;
            }
            set {
                this.типДокументаFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоSpecified {
            get {
                return this.количествоFieldSpecified;
            }
            set {
                this.количествоFieldSpecified = value;
            }
        }
    }
}
