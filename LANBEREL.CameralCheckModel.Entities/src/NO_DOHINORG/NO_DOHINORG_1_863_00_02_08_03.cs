using System.Xml.Serialization;
namespace LANBEREL.CameralCheckModel.Entities.NO_DOHINORG {
 

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументДохИнОргРасчВыплДохДохРасчНалСвЛицПравДохСведФЛ {
    
        private ФИОТип фИОField;
    
        private УдЛичнФЛСТип удЛичнФЛField;
    
        private ФайлДокументДохИнОргРасчВыплДохДохРасчНалСвЛицПравДохСведФЛАдрМЖРФ адрМЖРФField;
    
        private ФайлДокументДохИнОргРасчВыплДохДохРасчНалСвЛицПравДохСведФЛАдрМЖИн адрМЖИнField;
    
        private ФайлДокументДохИнОргРасчВыплДохДохРасчНалСвЛицПравДохСведФЛПол полField;
    
        private string датаРождField;
    
        private string граждField;
    
        private string местоРождField;
    
        private string кодНПИнField;
    
        private string иННФЛField;
    
        private string тлфField;
    
        public ФИОТип ФИО {
            get {
                return this.фИОField;
            }
            set {
                this.фИОField = value;
            }
        }
    
        public УдЛичнФЛСТип УдЛичнФЛ {
            get {
                return this.удЛичнФЛField;
            }
            set {
                this.удЛичнФЛField = value;
            }
        }
    
        public ФайлДокументДохИнОргРасчВыплДохДохРасчНалСвЛицПравДохСведФЛАдрМЖРФ АдрМЖРФ {
            get {
                return this.адрМЖРФField;
            }
            set {
                this.адрМЖРФField = value;
            }
        }
    
        public ФайлДокументДохИнОргРасчВыплДохДохРасчНалСвЛицПравДохСведФЛАдрМЖИн АдрМЖИн {
            get {
                return this.адрМЖИнField;
            }
            set {
                this.адрМЖИнField = value;
            }
        }
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументДохИнОргРасчВыплДохДохРасчНалСвЛицПравДохСведФЛПол Пол {
            get {
                return this.полField;
            }
            set {
                this.полField = value;
            }
        }
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаРожд {
            get {
                return this.датаРождField;
            }
            set {
                this.датаРождField = value;
            }
        }
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Гражд {
            get {
                return this.граждField;
            }
            set {
                this.граждField = value;
            }
        }
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string МестоРожд {
            get {
                return this.местоРождField;
            }
            set {
                this.местоРождField = value;
            }
        }
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодНПИн {
            get {
                return this.кодНПИнField;
            }
            set {
                this.кодНПИнField = value;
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
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Тлф {
            get {
                return this.тлфField;
            }
            set {
                this.тлфField = value;
            }
        }
    }
 
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументДохИнОргРасчВыплДохДохРасчНалСвЛицПравДохСведФЛАдрМЖРФ {
    
        private АдрРФТип адрРФField;
    
        private ФайлДокументДохИнОргРасчВыплДохДохРасчНалСвЛицПравДохСведФЛАдрМЖРФПризАдр призАдрField;
    
        public АдрРФТип АдрРФ {
            get {
                return this.адрРФField;
            }
            set {
                this.адрРФField = value;
            }
        }
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументДохИнОргРасчВыплДохДохРасчНалСвЛицПравДохСведФЛАдрМЖРФПризАдр ПризАдр {
            get {
                return this.призАдрField;
            }
            set {
                this.призАдрField = value;
            }
        }
    }
 
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументДохИнОргРасчВыплДохДохРасчНалСвЛицПравДохСведФЛАдрМЖИн {
    
        private string оКСМField;
    
        private string адрИнField;
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКСМ {
            get {
                return this.оКСМField;
            }
            set {
                this.оКСМField = value;
            }
        }
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string АдрИн {
            get {
                return this.адрИнField;
            }
            set {
                this.адрИнField = value;
            }
        }
    }
 
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументДохИнОргРасчВыплДохДохРасчНалСвЛицПравДохСведЮЛ {
    
        private string наимОргField;
    
        private string стрРегField;
    
        private string иННЮЛField;
    
        private string кППField;
    
        private string кодНПРегField;
    
        private string адрОргЗаРФField;
    
        private string тлфField;
    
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
        public string СтрРег {
            get {
                return this.стрРегField;
            }
            set {
                this.стрРегField = value;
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
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодНПРег {
            get {
                return this.кодНПРегField;
            }
            set {
                this.кодНПРегField = value;
            }
        }
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string АдрОргЗаРФ {
            get {
                return this.адрОргЗаРФField;
            }
            set {
                this.адрОргЗаРФField = value;
            }
        }
    
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Тлф {
            get {
                return this.тлфField;
            }
            set {
                this.тлфField = value;
            }
        }
    }
}
