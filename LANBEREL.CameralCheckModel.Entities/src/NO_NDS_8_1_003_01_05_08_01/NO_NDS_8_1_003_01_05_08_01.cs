namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_8_1_003_01_05_08_01 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Файл {
        
        private ФайлДокумент документField;
        
        private string идФайлField;
        
        private string версПрогField;
        
        private ФайлВерсФорм версФормField;
        
        public ФайлДокумент Документ {
            get {
                return this.документField;
            }
            set {
                this.документField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИдФайл {
            get {
                return this.идФайлField;
            }
            set {
                this.идФайлField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВерсПрог {
            get {
                return this.версПрогField;
            }
            set {
                this.версПрогField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлВерсФорм ВерсФорм {
            get {
                return this.версФормField;
            }
            set {
                this.версФормField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокумент {
        
        private ФайлДокументКнигаПокуп книгаПокупField;
        
        private ФайлДокументИндекс индексField;
        
        private string номКоррField;
        
        private ФайлДокументПризнСвед8 признСвед8Field;
        
        private bool признСвед8FieldSpecified;
        
        public ФайлДокументКнигаПокуп КнигаПокуп {
            get {
                return this.книгаПокупField;
            }
            set {
                this.книгаПокупField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументИндекс Индекс {
            get {
                return this.индексField;
            }
            set {
                this.индексField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомКорр {
            get {
                return this.номКоррField;
            }
            set {
                this.номКоррField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументПризнСвед8 ПризнСвед8 {
            get {
                return this.признСвед8Field;
            }
            set {
                this.признСвед8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПризнСвед8Specified {
            get {
                return this.признСвед8FieldSpecified;
            }
            set {
                this.признСвед8FieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументКнигаПокуп {
        
        private ФайлДокументКнигаПокупКнПокСтр[] кнПокСтрField;
        
        private decimal сумНДСВсКПкField;
        
        [System.Xml.Serialization.XmlElementAttribute("КнПокСтр")]
        public ФайлДокументКнигаПокупКнПокСтр[] КнПокСтр {
            get {
                return this.кнПокСтрField;
            }
            set {
                this.кнПокСтрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДСВсКПк {
            get {
                return this.сумНДСВсКПкField;
            }
            set {
                this.сумНДСВсКПкField = value;
            }
        }
    }
}
