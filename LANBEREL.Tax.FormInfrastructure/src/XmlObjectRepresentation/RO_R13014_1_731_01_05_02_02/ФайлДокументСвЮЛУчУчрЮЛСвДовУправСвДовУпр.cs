namespace LANBEREL.Tax.FormInfrastructure.XmlObjectRepresentation.RO_R13014_1_731_01_05_02_02 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвЮЛУчУчрЮЛСвДовУправСвДовУпр {
        
        private object itemField;
        
        private ФайлДокументСвЮЛУчУчрЮЛСвДовУправСвДовУпрПричВнСв причВнСвField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ДовУпрИп", typeof(ФайлДокументСвЮЛУчУчрЮЛСвДовУправСвДовУпрДовУпрИп))]
        [System.Xml.Serialization.XmlElementAttribute("ДовУпрФЛ", typeof(ФайлДокументСвЮЛУчУчрЮЛСвДовУправСвДовУпрДовУпрФЛ))]
        [System.Xml.Serialization.XmlElementAttribute("ДовУпрЮЛИн", typeof(ФайлДокументСвЮЛУчУчрЮЛСвДовУправСвДовУпрДовУпрЮЛИн))]
        [System.Xml.Serialization.XmlElementAttribute("ДовУпрЮЛРос", typeof(ФайлДокументСвЮЛУчУчрЮЛСвДовУправСвДовУпрДовУпрЮЛРос))]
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
        public ФайлДокументСвЮЛУчУчрЮЛСвДовУправСвДовУпрПричВнСв ПричВнСв {
            get {
                return this.причВнСвField;
            }
            set {
                this.причВнСвField = value;
            }
        }
    }
}
