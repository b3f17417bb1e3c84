namespace LANBEREL.Tax.FormInfrastructure.Forms.Configuration {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.vendor.example/Schema/tax/configuration")]
    [System.Xml.Serialization.XmlRootAttribute("SchemaNonCreate", Namespace="http://www.vendor.example/Schema/tax/configuration")]
    public partial class SchemasSchemaNonCreate : SchemasBase {
        
        private string kNDField;
        
        private string formField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string KND {
            get {
                return this.kNDField;
            }
            set {
                this.kNDField = value;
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
        
        public override string FormResource {
            get { return Form; }
        }

    }
}
