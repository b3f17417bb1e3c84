using System;
using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипОтчетныйПериод {
        
        private string кварталField;
        
        private string годField;
        
        private string названиеField;

        private bool кварталFieldSpecified;

        private bool годFieldSpecified;

        private bool названиеFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Квартал {
            get {
                return this.кварталField;
            }
            set {
                this.кварталField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="gYear")]
        public string Год {
            get {
                return this.годField;
            }
            set {
                this.годField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Название {
            get {
                return this.названиеField;
            }
            set {
                this.названиеField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КварталSpecified {
            get {
                return this.кварталFieldSpecified;
            }
            set {
                this.кварталFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ГодSpecified {
            get {
                return this.годFieldSpecified;
            }
            set {
                this.годFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НазваниеSpecified {
            get {
                return this.названиеFieldSpecified;
            }
            set {
                this.названиеFieldSpecified = value;
            }
        }
    }
}
