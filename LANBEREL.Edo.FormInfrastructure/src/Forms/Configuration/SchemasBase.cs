using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using LANBEREL.Edo.FormInfrastructure.Entities;
using LANBEREL.Edo.FormInfrastructure.Enums;
using LANBEREL.TalmetraCore.Enums;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.Interfaces;

// Данный исходный код был создан при помощи xsd, Версия=4.0.30319.33440.

namespace LANBEREL.Edo.FormInfrastructure.Forms.Configuration
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://www.quavomex.ru/Schema/edo/configuration")]
    public class EditorType {

        private CheckStrategyType talmetraStrategyField;

        private string nameCreatorField;

        private bool talmetraStrategyFieldSpecified;

        [XmlAttributeAttribute()]
        public CheckStrategyType TalmetraStrategy {
            get {
                return this.talmetraStrategyField;
            }
            set {
                this.talmetraStrategyField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string NameCreator {
            get {
                return this.nameCreatorField;
            }
            set {
                this.nameCreatorField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool TalmetraStrategySpecified {
            get {
                return this.talmetraStrategyFieldSpecified;
            }
            set {
                this.talmetraStrategyFieldSpecified = value;
            }
        }
    }

    public abstract class SchemasBase : IFormInfo
    {
        private EditorType editorField;

        private CommonAttribute commonAttributeField;

        private decimal versionField;

        private bool versionFieldSpecified;

        private System.DateTime startField;

        private System.DateTime endField;

        private bool endFieldSpecified;

        private string schemaField;

        private string formField;
        private string keyField;
        private string _descriptionSchema;
        private List<TalmetraTranslationType> _talmetraTranslationTypes;
        private IFormNameCreator _nameCreator;
        private CheckStrategyType _checkStrategy;
        private string _knd;
        private IEdoReportingInfo _reportingInfo;

        public EditorType Editor
        {
            get
            {
                return this.editorField;
            }
            set
            {
                this.editorField = value;
            }
        }

        public CommonAttribute CommonAttribute
        {
            get
            {
                return this.commonAttributeField;
            }
            set
            {
                this.commonAttributeField = value;
            }
        }

        [XmlAttribute()]
        public decimal Version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool VersionSpecified
        {
            get
            {
                return this.versionFieldSpecified;
            }
            set
            {
                this.versionFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute(DataType = "date")]
        public System.DateTime Start
        {
            get
            {
                return this.startField;
            }
            set
            {
                this.startField = value;
            }
        }

        [XmlAttributeAttribute(DataType = "date")]
        public System.DateTime End
        {
            get
            {
                return this.endField;
            }
            set
            {
                this.endField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool EndSpecified
        {
            get
            {
                return this.endFieldSpecified;
            }
            set
            {
                this.endFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute(DataType = "anyURI")]
        public string Schema
        {
            get
            {
                return this.schemaField;
            }
            set
            {
                this.schemaField = value;
            }
        }

        [XmlAttributeAttribute(DataType = "anyURI")]
        public string Form
        {
            get
            {
                return this.formField;
            }
            set
            {
                this.formField = value;
            }
        }
        [XmlAttributeAttribute(DataType = "anyURI")]
        public string Key
        {
            get { return keyField; }
            set { keyField = value; }
        }

        [XmlAttribute()]
        public string DescriptionSchema
        {
            get { return _descriptionSchema; }
            set { _descriptionSchema = value; }
        }

        [XmlArrayItem("TalmetraTranslationType", IsNullable = false)]
        public List<TalmetraTranslationType> TalmetraTranslationTypes
        {
            get { return _talmetraTranslationTypes; }
            set { _talmetraTranslationTypes = value; }
        }

        public void SetNameCreator(IFormNameCreator nameCreator)
        {
            _nameCreator = nameCreator;
        }

        public void SetCheckStrategy(CheckStrategyType strategy)
        {
            _checkStrategy = strategy;
        }

        public void SetKnd(string knd)
        {
            _knd = knd;
        }
        public void SetReportingInfo(IEdoReportingInfo reportingInfo)
        {
            _reportingInfo = reportingInfo;
        }

        string IFormInfo.Key
        {
            get { return Key; }
        }

        string IFormInfo.KND
        {
            get { return _knd; }
        }

        decimal? IFormInfo.Version
        {
            get { return this.Version; }
        }

        DateTime IFormInfo.Start
        {
            get { return Start; }
        }

        DateTime? IFormInfo.End
        {
            get { return EndSpecified ? End : (DateTime?)null; }
        }

        string IFormInfo.SchemaResource
        {
            get { return Schema; }
        }

        string IFormInfo.FormResource
        {
            get { return Form; }
        }

        string IFormInfo.Label
        {
            get { return this.GetTitle(); }
        }

        IFormNameCreator IFormInfo.NameCreator
        {
            get { return _nameCreator; }
        }

        CheckStrategyType IFormInfo.CheckStrategy
        {
            get { return _checkStrategy; }
        }

        public override string ToString()
        {
            return GetTitle();
        }

        IEdoReportingInfo IFormInfo.ReportingInfo
        {
            get
            {
                return this._reportingInfo;
            }
        }

        private string GetTitle()
        {
            if (this._reportingInfo == null)
            {
                return this.GetNameFromDictionary();
            }

            return this._reportingInfo.Label;
        }

        private string GetNameFromDictionary()
        {
            return Dictionary.NameByKndAndVersion(_knd, this.Version);
        }
    }
}
