namespace LANBEREL.Tax.FormInfrastructure.XmlObjectRepresentation.RO_R13014_1_731_01_05_02_02 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвЮЛУчУчрФЛСвДовУправ {
        
        private ФайлДокументСвЮЛУчУчрФЛСвДовУправСвДовУпр[] свДовУпрField;
        
        private ФайлДокументСвЮЛУчУчрФЛСвДовУправПричВнСв причВнСвField;
        
        private string датаОткНасField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СвДовУпр")]
        public ФайлДокументСвЮЛУчУчрФЛСвДовУправСвДовУпр[] СвДовУпр {
            get {
                return this.свДовУпрField;
            }
            set {
                this.свДовУпрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвЮЛУчУчрФЛСвДовУправПричВнСв ПричВнСв {
            get {
                return this.причВнСвField;
            }
            set {
                this.причВнСвField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаОткНас {
            get {
                return this.датаОткНасField;
            }
            set {
                this.датаОткНасField = value;
            }
        }
    }
}
