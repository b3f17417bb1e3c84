namespace LANBEREL.Tax.FormInfrastructure.XmlObjectRepresentation.RO_R13014_1_731_01_05_02_02 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвЮЛСвНаимЮЛНалНаимИн {
        
        private string[] наимИнИсклField;
        
        private string[] наимИнВнField;
        
        private ФайлДокументСвЮЛСвНаимЮЛНалНаимИнВидДействПолн видДействПолнField;
        
        private bool видДействПолнFieldSpecified;
        
        private string наимЮЛАнПолнField;
        
        private ФайлДокументСвЮЛСвНаимЮЛНалНаимИнВидДействСокр видДействСокрField;
        
        private bool видДействСокрFieldSpecified;
        
        private string наимЮЛАнСокрField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("НаимИнИскл")]
        public string[] НаимИнИскл {
            get {
                return this.наимИнИсклField;
            }
            set {
                this.наимИнИсклField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("НаимИнВн")]
        public string[] НаимИнВн {
            get {
                return this.наимИнВнField;
            }
            set {
                this.наимИнВнField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛСвНаимЮЛНалНаимИнВидДействПолн ВидДействПолн {
            get {
                return this.видДействПолнField;
            }
            set {
                this.видДействПолнField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВидДействПолнSpecified {
            get {
                return this.видДействПолнFieldSpecified;
            }
            set {
                this.видДействПолнFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимЮЛАнПолн {
            get {
                return this.наимЮЛАнПолнField;
            }
            set {
                this.наимЮЛАнПолнField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛСвНаимЮЛНалНаимИнВидДействСокр ВидДействСокр {
            get {
                return this.видДействСокрField;
            }
            set {
                this.видДействСокрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВидДействСокрSpecified {
            get {
                return this.видДействСокрFieldSpecified;
            }
            set {
                this.видДействСокрFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимЮЛАнСокр {
            get {
                return this.наимЮЛАнСокрField;
            }
            set {
                this.наимЮЛАнСокрField = value;
            }
        }
    }
}
