using System;
using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипНаличиеДокументов {
        
        private string типДокументаField;
        
        private string количествоField;

        private bool типДокументаFieldSpecified;

        private bool количествоFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ТипДокумента {
            get {
                return this.типДокументаField;
            }
            set {
                this.типДокументаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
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
