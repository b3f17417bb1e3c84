namespace LANBEREL.Tax.FormInfrastructure.Forms.Configuration {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/Schema/tax/configuration")]
    public partial class EditorType {
        
        private string nameCreatorField;
        
        private LANBEREL.TalmetraCheck.CheckStrategyType talmetraStrategyField;

        private bool talmetraStrategyFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NameCreator {
            get {
                return this.nameCreatorField;
            }
            set {
                this.nameCreatorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LANBEREL.TalmetraCheck.CheckStrategyType TalmetraStrategy {
            get {
                return this.talmetraStrategyField;
            }
            set {
                this.talmetraStrategyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TalmetraStrategySpecified {
            get {
                return this.talmetraStrategyFieldSpecified;
            }
            set {
                this.talmetraStrategyFieldSpecified = value;
            }
        }
    }
}
