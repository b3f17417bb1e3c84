namespace LANBEREL.Tax.FormInfrastructure.Forms.Configuration {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.vendor.example/Schema/tax/configuration")]
    public partial class ConfigurationSchemas {
        
        private SchemasSchema[] schemaField;
        
        private HtmlSchema[] htmlSchemaField;
        
        private HtmlSchemaNonCreate[] htmlSchemaNonCreateField;
        
        private SchemasSchemaNonCreate[] schemaNonCreateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Schema")]
        public SchemasSchema[] Schema {
            get {
                return this.schemaField;
            }
            set {
                this.schemaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("HtmlSchema")]
        public HtmlSchema[] HtmlSchema {
            get {
                return this.htmlSchemaField;
            }
            set {
                this.htmlSchemaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SchemaNonCreate")]
        public SchemasSchemaNonCreate[] SchemaNonCreate {
            get {
                return this.schemaNonCreateField;
            }
            set {
                this.schemaNonCreateField = value;
            }
        }
    }
}
