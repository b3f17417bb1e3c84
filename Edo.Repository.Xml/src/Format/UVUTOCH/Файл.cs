#pragma warning disable 1591

namespace Edo.Repository.Xml.Format.UVUTOCH {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Файл {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокумент {
        
        private СвУчастЭДО участЭДОField;
        
        private ФайлДокументСвУведУточ свУведУточField;
        
        private СвУчастЭДО отпрДокField;
        
        private ФайлДокументПодписант подписантField;
        
        private ФайлДокументКНД кНДField;
        
        public СвУчастЭДО УчастЭДО {
            get {
                return this.участЭДОField;
            }
            set {
                this.участЭДОField = value;
            }
        }
        
        public ФайлДокументСвУведУточ СвУведУточ {
            get {
                return this.свУведУточField;
            }
            set {
                this.свУведУточField = value;
            }
        }
        
        public СвУчастЭДО ОтпрДок {
            get {
                return this.отпрДокField;
            }
            set {
                this.отпрДокField = value;
            }
        }
        
        public ФайлДокументПодписант Подписант {
            get {
                return this.подписантField;
            }
            set {
                this.подписантField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументКНД КНД {
            get {
                return this.кНДField;
            }
            set {
                this.кНДField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class СвУчастЭДО {
        
        private object itemField;
        
        private string идУчастЭДОField;
        
        [System.Xml.Serialization.XmlElementAttribute("ИП", typeof(СвУчастЭДОИП))]
        [System.Xml.Serialization.XmlElementAttribute("ЮЛ", typeof(СвУчастЭДОЮЛ))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class СвУчастЭДОИП {
        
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
}

#pragma warning restore 1591
