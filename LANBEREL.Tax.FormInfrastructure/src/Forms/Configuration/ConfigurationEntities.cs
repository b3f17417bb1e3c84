namespace LANBEREL.Tax.FormInfrastructure.Forms.Configuration {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.vendor.example/Schema/tax/configuration")]
    [System.Xml.Serialization.XmlRootAttribute("Configuration", Namespace="http://www.vendor.example/Schema/tax/configuration", IsNullable=false)]
    public partial class Configuration {
        
        private DefaultConfiguration defaultConfigurationField;
        
        private ReportingInfo[] reportingInfosField;
        
        private ConfigurationSchemas schemasField;
        
        /// <remarks/>
        public DefaultConfiguration DefaultConfiguration {
            get {
                return this.defaultConfigurationField;
            }
            set {
                this.defaultConfigurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ReportingInfo", IsNullable=false)]
        public ReportingInfo[] ReportingInfos {
            get {
                return this.reportingInfosField;
            }
            set {
                this.reportingInfosField = value;
            }
        }
        
        /// <remarks/>
        public ConfigurationSchemas Schemas {
            get {
                return this.schemasField;
            }
            set {
                this.schemasField = value;
            }
        }
    }
}
