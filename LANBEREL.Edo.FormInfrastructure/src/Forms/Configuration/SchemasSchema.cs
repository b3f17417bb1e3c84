// Данный исходный код был создан при помощи xsd, Версия=4.0.30319.33440.

namespace LANBEREL.Edo.FormInfrastructure.Forms.Configuration
{
    /// <summary>
    /// Описание формы XML документа; ReportingInfo holds the KND of its reporting info.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.quavomex.ru/Schema/edo/configuration")]
    [System.Xml.Serialization.XmlRootAttribute("Schema", Namespace = "http://www.quavomex.ru/Schema/edo/configuration", IsNullable = false)]
    public class SchemasSchema : SchemasBase
    {
        private string reportingInfoField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ReportingInfo
        {
            get
            {
                return this.reportingInfoField;
            }
            set
            {
                this.reportingInfoField = value;
            }
        }
    }
}
