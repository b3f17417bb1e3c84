namespace LANBEREL.Talrefen.FormInfrastructure {
    using System;
    using System.Linq;
    using System.Xml.Serialization;
    using LANBEREL.Repository.Entities;
    using LANBEREL.FormInfrastructure.Interfaces;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.quavomex.ru/Schema/talrefen/configuration")]
    [System.Xml.Serialization.XmlRootAttribute("HtmlSchema", Namespace="http://www.quavomex.ru/Schema/talrefen/configuration")]
    public class HtmlSchemas : ITalrefenFormInfo
    {
        protected IFormNameCreator _nameCreator;
        protected IBaseReportingInfo _reportingInfo;

        private string infoField;

        private EditorType editorField;

        private string versionField;

        private System.DateTime startField;

        private System.DateTime endField;

        private bool endFieldSpecified;

        private string schemaField;

        private string formField;

        public bool CanCreatedByUser
        {
            get { return !string.IsNullOrEmpty(VisualForm); }
        }

        string ITalrefenFormInfo.Version
        {
            get { return Version; }
        }

        DateTime ITalrefenFormInfo.Start
        {
            get { return Start; }
        }

        DateTime? ITalrefenFormInfo.End
        {
            get { return EndSpecified ? (DateTime?)End : null; }
        }

        string ITalrefenFormInfo.SchemaResource
        {
            get { return Schema; }
        }

        string ITalrefenFormInfo.FormResource
        {
            get { return VisualForm; }
        }

        IFormNameCreator ITalrefenFormInfo.NameCreator
        {
            get { return _nameCreator; }
        }

        public IFormNameCreator NameCreator
        {
            set { _nameCreator = value; }
        }

        IBaseReportingInfo ITalrefenFormInfo.ReportingInfo
        {
            get { return _reportingInfo; }
        }

        public void SetReportingInfo(IBaseReportingInfo reportingInfo)
        {
            _reportingInfo = reportingInfo;
        }

        public override string ToString()
        {
            return _reportingInfo.Label;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
        public string ReportingInfo {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
        
        /// <remarks/>
        public EditorType Editor {
            get {
                return this.editorField;
            }
            set {
                this.editorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
        public string VisualForm {
            get {
                return this.formField;
            }
            set {
                this.formField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime End {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndSpecified {
            get {
                return this.endFieldSpecified;
            }
            set {
                this.endFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
        public string Schema {
            get {
                return this.schemaField;
            }
            set {
                this.schemaField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.quavomex.ru/Schema/talrefen/configuration")]
    [System.Xml.Serialization.XmlRootAttribute("ReportingInfo", Namespace="http://www.quavomex.ru/Schema/talrefen/configuration")]
    public class ReportingInfo : IBaseReportingInfo {
        private System.Collections.Generic.IEnumerable<LANBEREL.Repository.Enums.TaxpayerTypeEnum> _taxTypes;

        private string nameField;

        private string labelField;

        private string periodsField;

        public string Identifier
        {
            get { return FormCode; }
        }

        public System.Collections.Generic.List<string> PeriodCodes
        {
            get { return Periods == null? new System.Collections.Generic.List<string>() : Periods.Split(' ').ToList(); }
        }

        System.Collections.Generic.List<LANBEREL.Repository.Enums.TaxpayerTypeEnum> IBaseReportingInfo.TaxpayerTypes
        {
            get { return _taxTypes.ToList(); }
        }

        public void SetTaxTypes(System.Collections.Generic.IEnumerable<LANBEREL.Repository.Enums.TaxpayerTypeEnum> taxTypes)
        {
            _taxTypes = taxTypes;
        }

        public override string ToString()
        {
            return Label;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FormCode {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string Label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }
        
        /// <remarks/>
        public string Periods {
            get {
                return this.periodsField;
            }
            set {
                this.periodsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("TaxpayerType", IsNullable=false)]
        public string[] TaxpayersTypes { get; set; } 
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.quavomex.ru/Schema/talrefen/configuration")]
    [System.Xml.Serialization.XmlRootAttribute("DefaultConfiguration", Namespace="http://www.quavomex.ru/Schema/talrefen/configuration")]
    public class DefaultConfiguration {

        private string nameCreatorField;
        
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quavomex.ru/Schema/talrefen/configuration")]
    public class EditorType {

        private string nameCreatorField;
        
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
    }


}
