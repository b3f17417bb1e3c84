namespace LANBEREL.Tax.FormInfrastructure.Forms.Configuration {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.vendor.example/Schema/tax/configuration")]
    [System.Xml.Serialization.XmlRootAttribute("Schema", Namespace="http://www.vendor.example/Schema/tax/configuration")]
    public partial class SchemasSchema : SchemasBase {
        
        private string reportingInfoField;
        
        private string formField;
        
        public override string FormResource {
            get { return Form; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ReportingInfo {
            get {
                return this.reportingInfoField;
            }
            set {
                this.reportingInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
        public string Form {
            get {
                return this.formField;
            }
            set {
                this.formField = value;
            }
        }
    }
}
