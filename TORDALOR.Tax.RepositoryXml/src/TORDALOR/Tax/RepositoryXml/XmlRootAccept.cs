using System;
using System.Xml.Serialization;
using System.Diagnostics;

namespace TORDALOR.Tax.RepositoryXml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class РезультатПриемаПакета {
        
        private БанкТип банкField;
        
        private АбонентТип абонентField;
        
        private string примечаниеField;
        
        private string имяФайлаПакетаField;
        
        private string датаПоступленияField;
        
        private string времяПоступленияField;
        
        private СтатусПриемаТип статусПриемаField;
        
        public БанкТип Банк {
            get {
                return this.банкField;
            }
            set {
                this.банкField = value;
            }
        }
        
        public АбонентТип Абонент {
            get {
                return this.абонентField;
            }
            set {
                this.абонентField = value;
            }
        }
        
        public string Примечание {
            get {
                return this.примечаниеField;
            }
            set {
                this.примечаниеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИмяФайлаПакета {
            get {
                return this.имяФайлаПакетаField;
            }
            set {
                this.имяФайлаПакетаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаПоступления {
            get {
                return this.датаПоступленияField;
            }
            set {
                this.датаПоступленияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВремяПоступления {
            get {
                return this.времяПоступленияField;
            }
            set {
                this.времяПоступленияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public СтатусПриемаТип СтатусПриема {
            get {
                return this.статусПриемаField;
            }
            set {
                this.статусПриемаField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class БанкТип {
        
        private string наименованиеField;
        
        private string бИКField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Наименование {
            get {
                return this.наименованиеField;
            }
            set {
                this.наименованиеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string БИК {
            get {
                return this.бИКField;
            }
            set {
                this.бИКField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class АбонентТип {
        
        private string наименованиеField;
        
        private string иННField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Наименование {
            get {
                return this.наименованиеField;
            }
            set {
                this.наименованиеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИНН {
            get {
                return this.иННField;
            }
            set {
                this.иННField = value;
            }
        }
    }
}
