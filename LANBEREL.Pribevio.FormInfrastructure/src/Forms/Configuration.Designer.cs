namespace LANBEREL.Pribevio.FormInfrastructure.Forms
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.quavomex.ru/Schema/pribevio/configuration")]
    [XmlRoot("ReportingInfo", Namespace = "http://www.quavomex.ru/Schema/pribevio/configuration")]
    public partial class ConfigurationReportingInfo
    {
        private string _label;
        private string _periods;
        private List<TaxSystemTypeTaxSystem> taxSystems;
        private List<TaxpayerTypeTaxpayerType> taxpayerTypes;
        private LANBEREL.Pribevio.Repository.Enums.FormType formType;
        private string[] otherTaxesField;

        public string Label
        {
            get { return this._label; }
            set { this._label = value; }
        }

        public string Periods
        {
            get { return this._periods; }
            set { this._periods = value; }
        }

        [XmlArrayItem("TaxSystem", IsNullable = false)]
        public List<TaxSystemTypeTaxSystem> TaxSystems
        {
            get { return this.taxSystems; }
            set { this.taxSystems = value; }
        }

        [XmlArrayItem("TaxpayerType", IsNullable = false)]
        public List<TaxpayerTypeTaxpayerType> TaxpayerTypes
        {
            get { return this.taxpayerTypes; }
            set { this.taxpayerTypes = value; }
        }

        [XmlArrayItem("OtherTax", IsNullable = false)]
        public string[] OtherTaxes
        {
            get { return this.otherTaxesField; }
            set { this.otherTaxesField = value; }
        }

        [XmlAttribute]
        public LANBEREL.Pribevio.Repository.Enums.FormType FormType
        {
            get { return this.formType; }
            set { this.formType = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.quavomex.ru/Schema/pribevio/configuration")]
    public partial class SchemaBase
    {
        private EditorType _editor;
        private List<Restriction> _restriction;
        private List<LANBEREL.TalmetraCore.Enums.TalmetraTranslationType> _talmetraTranslationTypes;
        private string _version;
        private System.DateTime _start;
        private System.DateTime _end;
        private string _schema;
        private string _form;
        private LANBEREL.Pribevio.Repository.Enums.FormType _formType;
        private string _descriptionSchema;

        public SchemaBase()
        {
            this._talmetraTranslationTypes = new List<LANBEREL.TalmetraCore.Enums.TalmetraTranslationType>();
            this._restriction = new List<Restriction>();
            this._editor = new EditorType();
        }

        public EditorType Editor
        {
            get { return this._editor; }
            set { this._editor = value; }
        }

        [XmlElement("Restriction")]
        public List<Restriction> Restriction
        {
            get { return this._restriction; }
            set { this._restriction = value; }
        }

        [XmlArrayItem("TalmetraTranslationType", IsNullable = false)]
        public List<LANBEREL.TalmetraCore.Enums.TalmetraTranslationType> TalmetraTranslationTypes
        {
            get { return this._talmetraTranslationTypes; }
            set { this._talmetraTranslationTypes = value; }
        }

        [XmlAttribute]
        public string Version
        {
            get { return this._version; }
            set { this._version = value; }
        }

        [XmlAttribute(DataType = "date")]
        public System.DateTime Start
        {
            get { return this._start; }
            set { this._start = value; }
        }

        [XmlAttribute(DataType = "date")]
        public System.DateTime End
        {
            get { return this._end; }
            set { this._end = value; }
        }

        [XmlAttribute(DataType = "anyURI")]
        public string Schema
        {
            get { return this._schema; }
            set { this._schema = value; }
        }

        [XmlAttribute(DataType = "anyURI")]
        public string Form
        {
            get { return this._form; }
            set { this._form = value; }
        }

        [XmlAttribute]
        public LANBEREL.Pribevio.Repository.Enums.FormType FormType
        {
            get { return this._formType; }
            set { this._formType = value; }
        }

        [XmlAttribute]
        public string DescriptionSchema
        {
            get { return this._descriptionSchema; }
            set { this._descriptionSchema = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.quavomex.ru/Schema/pribevio/configuration")]
    [XmlRoot(Namespace = "http://www.quavomex.ru/Schema/pribevio/configuration", IsNullable = false)]
    public partial class Configuration
    {
        private ConfigurationDefaultConfiguration _defaultConfiguration;
        private List<ConfigurationReportingInfo> _reportingInfos;
        private ConfigurationSchemas _schemas;

        public ConfigurationDefaultConfiguration DefaultConfiguration
        {
            get { return this._defaultConfiguration; }
            set { this._defaultConfiguration = value; }
        }

        [XmlArrayItem("ReportingInfo", IsNullable = false)]
        public List<ConfigurationReportingInfo> ReportingInfos
        {
            get { return this._reportingInfos; }
            set { this._reportingInfos = value; }
        }

        public ConfigurationSchemas Schemas
        {
            get { return this._schemas; }
            set { this._schemas = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.quavomex.ru/Schema/pribevio/configuration")]
    [XmlRoot("DefaultConfiguration", Namespace = "http://www.quavomex.ru/Schema/pribevio/configuration")]
    public partial class ConfigurationDefaultConfiguration
    {
        private string _nameCreator;

        [XmlAttribute]
        public string NameCreator
        {
            get { return this._nameCreator; }
            set { this._nameCreator = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.quavomex.ru/Schema/pribevio/configuration")]
    public partial class Restriction
    {
        private string _name;

        [XmlAttribute]
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.quavomex.ru/Schema/pribevio/configuration")]
    public partial class EditorType
    {
        private string _nameCreator;

        [XmlAttribute]
        public string NameCreator
        {
            get { return this._nameCreator; }
            set { this._nameCreator = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.quavomex.ru/Schema/pribevio/configuration")]
    public partial class ConfigurationSchemas
    {
        private List<ConfigurationSchemasSchema> _schema;
        private List<HtmlSchema> _htmlSchema;
        private List<HtmlSchemaNonCreate> _htmlSchemaNonCreate;
        private List<ConfigurationSchemasSchemaNonCreate> _schemaNonCreate;

        [XmlElement("Schema")]
        public List<ConfigurationSchemasSchema> Schema
        {
            get { return this._schema; }
            set { this._schema = value; }
        }

        [XmlElement("SchemaNonCreate")]
        public List<ConfigurationSchemasSchemaNonCreate> SchemaNonCreate
        {
            get { return this._schemaNonCreate; }
            set { this._schemaNonCreate = value; }
        }

        [XmlElement("HtmlSchema")]
        public List<HtmlSchema> HtmlSchema
        {
            get { return this._htmlSchema; }
            set { this._htmlSchema = value; }
        }

        [XmlElement("HtmlSchemaNonCreate")]
        public List<HtmlSchemaNonCreate> HtmlSchemaNonCreate
        {
            get { return this._htmlSchemaNonCreate; }
            set { this._htmlSchemaNonCreate = value; }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.quavomex.ru/Schema/pribevio/configuration")]
    [XmlRoot("Schema", Namespace = "http://www.quavomex.ru/Schema/pribevio/configuration")]
    public partial class ConfigurationSchemasSchema : SchemaBase
    {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.quavomex.ru/Schema/pribevio/configuration")]
    [XmlRoot("SchemaNonCreate", Namespace = "http://www.quavomex.ru/Schema/pribevio/configuration")]
    public partial class ConfigurationSchemasSchemaNonCreate : SchemaBase
    {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.quavomex.ru/Schema/pribevio/configuration")]
    [XmlRoot("HtmlSchema", Namespace = "http://www.quavomex.ru/Schema/pribevio/configuration")]
    public partial class HtmlSchema : SchemaBase
    {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1064.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.quavomex.ru/Schema/pribevio/configuration")]
    [XmlRoot("HtmlSchemaNonCreate", Namespace = "http://www.quavomex.ru/Schema/pribevio/configuration")]
    public partial class HtmlSchemaNonCreate : SchemaBase
    {
    }
}
