using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Edo.Repository.Xml.Format.LETTER
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class СвТребОтвПодпТип {

        private System.Collections.Generic.List<СвТребОтвПодпТипНаПодпись> _свТребОтвПодпТипНаПодписьField;

        public СвТребОтвПодпТип() {
        }

        [System.Xml.Serialization.XmlElementAttribute("НаПодпись")]
        public System.Collections.Generic.List<СвТребОтвПодпТипНаПодпись> НаПодпись {
            get {
                return _свТребОтвПодпТипНаПодписьField;
            }
            set {
                _свТребОтвПодпТипНаПодписьField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class СвТребОтвПодпТипНаПодпись {

        private string имяField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Имя {
            get {
                return имяField;
            }
            set {
                имяField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФИОТип {
        
        private string фамилияField;
        
        private string имяField;
        
        private string отчествоField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Фамилия {
            get {
                return this.фамилияField;
            }
            set {
                this.фамилияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Имя {
            get {
                return this.имяField;
            }
            set {
                this.имяField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Отчество {
            get {
                return this.отчествоField;
            }
            set {
                this.отчествоField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class СвСост {
        
        private object itemField;
        
        private string идСостПисьмаField;
        
        [System.Xml.Serialization.XmlElementAttribute("ИП", typeof(СвСостИП))]
        [System.Xml.Serialization.XmlElementAttribute("ЮЛ", typeof(СвСостЮЛ))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИдСостПисьма {
            get {
                return this.идСостПисьмаField;
            }
            set {
                this.идСостПисьмаField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class СвСостИП {
        
        private ФИОТип фИОField;
        
        private string иННФЛField;
        
        public ФИОТип ФИО {
            get {
                return this.фИОField;
            }
            set {
                this.фИОField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННФЛ {
            get {
                return this.иННФЛField;
            }
            set {
                this.иННФЛField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class СвСостЮЛ {
        
        private string наимОргField;
        
        private string иННЮЛField;
        
        private string кППField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимОрг {
            get {
                return this.наимОргField;
            }
            set {
                this.наимОргField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННЮЛ {
            get {
                return this.иННЮЛField;
            }
            set {
                this.иННЮЛField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КПП {
            get {
                return this.кППField;
            }
            set {
                this.кППField = value;
            }
        }
    }
}
