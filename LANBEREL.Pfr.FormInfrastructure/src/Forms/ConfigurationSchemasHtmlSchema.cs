using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace LANBEREL.Pfr.FormInfrastructure.Forms
{
    /// <remarks/>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.vendor.example/Schema/pfr/configuration")]
    [XmlRoot(ElementName = "HtmlSchema", Namespace = "http://www.vendor.example/Schema/pfr/configuration")]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class ConfigurationSchemasHtmlSchema : SchemaBase
    {
        private string reportingInfoField;
        private string htmlNameField;

        public override string FormResource
        {
            get { return HtmlName; }
        }

        /// <remarks/>
        [XmlAttribute]
        public string ReportingInfo
        {
            get
            {
                return reportingInfoField;
            }
            set
            {
                reportingInfoField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(DataType = "anyURI")]
        public string HtmlName
        {
            get
            {
                return htmlNameField;
            }
            set
            {
                htmlNameField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.vendor.example/Schema/pfr/configuration")]
    [XmlRoot(ElementName = "HtmlSchemaNonCreate", Namespace = "http://www.vendor.example/Schema/pfr/configuration")]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class ConfigurationSchemasHtmlSchemaNonCreate : SchemaBase
    {
        private string documentTypeField;
        private string htmlNameField;

        public override string FormResource
        {
            get { return HtmlName; }
        }

        /// <remarks/>
        [XmlAttribute]
        public string DocumentType
        {
            get
            {
                return documentTypeField;
            }
            set
            {
                documentTypeField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(DataType = "anyURI")]
        public string HtmlName
        {
            get
            {
                return htmlNameField;
            }
            set
            {
                htmlNameField = value;
            }
        }
    }
}
