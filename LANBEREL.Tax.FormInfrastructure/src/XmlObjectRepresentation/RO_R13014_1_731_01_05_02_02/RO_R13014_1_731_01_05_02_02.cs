using System;
using System.Xml.Serialization;
namespace LANBEREL.Tax.FormInfrastructure.XmlObjectRepresentation.RO_R13014_1_731_01_05_02_02 {

    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокумент {
        
        private ФайлДокументСвЮЛ свЮЛField;
        
        private ФайлДокументЗаявитель[] заявительField;
        
        private ФайлДокументКНД кНДField;
        
        private ФайлДокументКодСФРД кодСФРДField;
        
        private string датаДокField;
        
        public ФайлДокументСвЮЛ СвЮЛ {
            get {
                return this.свЮЛField;
            }
            set {
                this.свЮЛField = value;
            }
        }
        
        [XmlElementAttribute("Заявитель")]
        public ФайлДокументЗаявитель[] Заявитель {
            get {
                return this.заявительField;
            }
            set {
                this.заявительField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public ФайлДокументКНД КНД {
            get {
                return this.кНДField;
            }
            set {
                this.кНДField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public ФайлДокументКодСФРД КодСФРД {
            get {
                return this.кодСФРДField;
            }
            set {
                this.кодСФРДField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string ДатаДок {
            get {
                return this.датаДокField;
            }
            set {
                this.датаДокField = value;
            }
        }
    }
}
