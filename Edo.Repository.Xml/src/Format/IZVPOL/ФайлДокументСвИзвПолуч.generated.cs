using System;
using System.Xml;
using System.Xml.Serialization;
using Edo.Repository.Xml.Format.IZVPOL;
namespace Edo.Repository.Xml.Format.IZVPOL {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументСвИзвПолуч {
        
        private ФайлДокументСвИзвПолучСведПолФайл сведПолФайлField;
        
        private string датаПолField;
        
        private string времяПолField;
        
        /// <remarks/>
        public ФайлДокументСвИзвПолучСведПолФайл СведПолФайл {
            get {
                return this.сведПолФайлField;
            }
            set {
                this.сведПолФайлField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаПол {
            get {
                return this.датаПолField;
            }
            set {
                this.датаПолField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВремяПол {
            get {
                return this.времяПолField;
            }
            set {
                this.времяПолField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументСвИзвПолучСведПолФайл {
        
        private string[] эЦППолФайлField;
        
        private ФайлДокументСвИзвПолучСведПолФайлДанПолучДок данПолучДокField;
        
        private string имяПостФайлаField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ЭЦППолФайл")]
        public string[] ЭЦППолФайл {
            get {
                return this.эЦППолФайлField;
            }
            set {
                this.эЦППолФайлField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументСвИзвПолучСведПолФайлДанПолучДок ДанПолучДок {
            get {
                return this.данПолучДокField;
            }
            set {
                this.данПолучДокField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИмяПостФайла {
            get {
                return this.имяПостФайлаField;
            }
            set {
                this.имяПостФайлаField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументСвИзвПолучСведПолФайлДанПолучДок {
        
        private string наимДокField;
        
        private string номДокField;
        
        private string датаДокField;
        
        private string номИспрСФField;
        
        private string датаИспрСФField;
        
        private string номКСФField;
        
        private string датаКСФField;
        
        private string номИспрКСФField;
        
        private string датаИспрКСФField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимДок {
            get {
                return this.наимДокField;
            }
            set {
                this.наимДокField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомДок {
            get {
                return this.номДокField;
            }
            set {
                this.номДокField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДок {
            get {
                return this.датаДокField;
            }
            set {
                this.датаДокField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомИспрСФ {
            get {
                return this.номИспрСФField;
            }
            set {
                this.номИспрСФField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрСФ {
            get {
                return this.датаИспрСФField;
            }
            set {
                this.датаИспрСФField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКСФ {
            get {
                return this.номКСФField;
            }
            set {
                this.номКСФField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаКСФ {
            get {
                return this.датаКСФField;
            }
            set {
                this.датаКСФField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомИспрКСФ {
            get {
                return this.номИспрКСФField;
            }
            set {
                this.номИспрКСФField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрКСФ {
            get {
                return this.датаИспрКСФField;
            }
            set {
                this.датаИспрКСФField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументОтпрДок {
        
        private object itemField;
        
        private string идУчастЭДОField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ИП", typeof(ФЛТип))]
        [System.Xml.Serialization.XmlElementAttribute("ОперЭДО", typeof(ФайлДокументОтпрДокОперЭДО))]
        [System.Xml.Serialization.XmlElementAttribute("ЮЛ", typeof(ЮЛТип))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИдУчастЭДО {
            get {
                return this.идУчастЭДОField;
            }
            set {
                this.идУчастЭДОField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументОтпрДокОперЭДО {
        
        private string наимОргField;
        
        private string иННЮЛField;
        
        private string идОперЭДОField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимОрг {
            get {
                return this.наимОргField;
            }
            set {
                this.наимОргField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННЮЛ {
            get {
                return this.иННЮЛField;
            }
            set {
                this.иННЮЛField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИдОперЭДО {
            get {
                return this.идОперЭДОField;
            }
            set {
                this.идОперЭДОField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументПодписант {
        
        private ФИОТип фИОField;
        
        private string должностьField;
        
        /// <remarks/>
        public ФИОТип ФИО {
            get {
                return this.фИОField;
            }
            set {
                this.фИОField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Должность {
            get {
                return this.должностьField;
            }
            set {
                this.должностьField = value;
            }
        }
    }
}
