using System;
using System.Diagnostics;
using System.Xml.Serialization;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Repository.Entities;

// 
// Этот исходный код был создан с помощью xsd, версия=4.0.30319.33440.
// 


namespace LANBEREL.Fsrar.FormInfrastructure {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.quavomex.ru/Schema/calvinia/configuration")]
    [System.Xml.Serialization.XmlRootAttribute("HtmlSchema", Namespace="http://www.quavomex.ru/Schema/calvinia/configuration", IsNullable=false)]
    public class HtmlSchema : IFsrarFormInfo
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

        public bool CanCreatedByUser {
            get {
                return !string.IsNullOrEmpty(VisualForm);
            }
        }

        string IFsrarFormInfo.Version {
            get { return Version; }
        }

        DateTime IFsrarFormInfo.Start {
            get { return Start; }
        }

        DateTime? IFsrarFormInfo.End {
            get { return EndSpecified ? End : (DateTime?)null; }
        }

        string IFsrarFormInfo.SchemaResource {
            get { return Schema; }
        }

        string IFsrarFormInfo.FormResource {
            get { return VisualForm; }
        }

        IFormNameCreator IFsrarFormInfo.NameCreator {
            get { return _nameCreator; }
        }

        public IFormNameCreator NameCreator {
            set { _nameCreator = value; }
        }

        IBaseReportingInfo IFsrarFormInfo.ReportingInfo {
            get { return _reportingInfo; }
        }

        public void SetReportingInfo(IBaseReportingInfo reportingInfo) {
            _reportingInfo = reportingInfo;
        }

        public override string ToString() {
            return _reportingInfo.Label;
        }
    }
}
