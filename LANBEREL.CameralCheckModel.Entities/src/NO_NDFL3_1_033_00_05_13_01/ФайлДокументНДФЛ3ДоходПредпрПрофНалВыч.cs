namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_13_01 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3ДоходПредпрПрофНалВыч {
        
        private ФайлДокументНДФЛ3ДоходПредпрПрофНалВычИстДоход истДоходField;
        
        private decimal расхФактДогГПХField;
        
        private bool расхФактДогГПХFieldSpecified;
        
        private decimal расхФактАвтВознField;
        
        private bool расхФактАвтВознFieldSpecified;
        
        private decimal расхНормАвтВознField;
        
        private bool расхНормАвтВознFieldSpecified;
        
        private decimal общРасхВычField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДФЛ3ДоходПредпрПрофНалВычИстДоход ИстДоход {
            get {
                return this.истДоходField;
            }
            set {
                this.истДоходField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхФактДогГПХ {
            get {
                return this.расхФактДогГПХField;
            }
            set {
                this.расхФактДогГПХField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхФактДогГПХSpecified {
            get {
                return this.расхФактДогГПХFieldSpecified;
            }
            set {
                this.расхФактДогГПХFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхФактАвтВозн {
            get {
                return this.расхФактАвтВознField;
            }
            set {
                this.расхФактАвтВознField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхФактАвтВознSpecified {
            get {
                return this.расхФактАвтВознFieldSpecified;
            }
            set {
                this.расхФактАвтВознFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхНормАвтВозн {
            get {
                return this.расхНормАвтВознField;
            }
            set {
                this.расхНормАвтВознField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхНормАвтВознSpecified {
            get {
                return this.расхНормАвтВознFieldSpecified;
            }
            set {
                this.расхНормАвтВознFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ОбщРасхВыч {
            get {
                return this.общРасхВычField;
            }
            set {
                this.общРасхВычField = value;
            }
        }
    }
}
