using System;
using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипСуммаВзносовНаЧастьПенсии {
        
        private decimal начисленоField;

        private bool начисленоFieldSpecified;

        private decimal уплаченоField;

        private bool уплаченоFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Начислено {
            get {
                return this.начисленоField;
            }
            set {
                this.начисленоField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоSpecified {
            get {
                return this.начисленоFieldSpecified;
            }
            set {
                this.начисленоFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Уплачено {
            get {
                return this.уплаченоField;
            }
            set {
                this.уплаченоField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УплаченоSpecified {
            get {
                return this.уплаченоFieldSpecified;
            }
            set {
                this.уплаченоFieldSpecified = value;
            }
        }
    }
}
