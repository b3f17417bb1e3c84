namespace LANBEREL.Pfr.FormInfrastructure.Forms {
    using System.Linq;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.quavomex.ru/Schema/pfr/configuration")]
    [System.Xml.Serialization.XmlRootAttribute("ReportingInfo", Namespace="http://www.quavomex.ru/Schema/pfr/configuration")]
    public class ConfigurationReportingInfosReportingInfo : BaseReportingInfo, IPfrCustomScheduleReporting {
        
        private string periodsField;
        
        private ConfigurationReportingInfosReportingInfoCustomYear[] customScheduleReportingField;

        public override System.Collections.Generic.List<string> PeriodCodes {
            get {
                if (Periods == null) {
                    return new System.Collections.Generic.List<string>();
                }
                return Periods.Split(' ').ToList();
            }
        }


        public System.Collections.Generic.List<LANBEREL.Pfr.FormInfrastructure.ReportingPeriod.CustomScheduleReporting> 
            CustomScheduleReportingList { 
            get {
                var list = new System.Collections.Generic.List
                    <LANBEREL.Pfr.FormInfrastructure.ReportingPeriod.CustomScheduleReporting>();
                if (CustomScheduleReporting != null) {
                    foreach (var cYear in CustomScheduleReporting) {
                        var customScheduleReporting = new LANBEREL.Pfr.FormInfrastructure.ReportingPeriod.
                            CustomScheduleReporting();
                        customScheduleReporting.Year = System.Convert.ToInt32(cYear.Year);
                        customScheduleReporting.CustomPeriodList = new System.Collections.Generic.List
                            <LANBEREL.Pfr.FormInfrastructure.ReportingPeriod.CustomPeriod>();
                        foreach (ConfigurationReportingInfosReportingInfoCustomYearCustomPeriod item in cYear.CustomPeriod) {
                            var customPeriod = new LANBEREL.Pfr.FormInfrastructure.ReportingPeriod.CustomPeriod();
                            customPeriod.Code = item.Code;
                            customPeriod.Name = item.Name;
                            customPeriod.PeriodType = item.PeriodType;
                            customScheduleReporting.CustomPeriodList.Add(customPeriod);
                        }
                        list.Add(customScheduleReporting);
                    }
                }
                return list;
            }
        }

        public override bool HasReportingPeriod {
            get {
                switch (FormType) {
                    case FormType.ConcessionalProfessions:
                    case FormType.MaketEVD:
                    case FormType.PensionAssignment:
                        return false;
                }
                return Periods != null && Periods.Any();
            }
        }

        public override bool IsMonthlyReport {
            get {
                return false;
            }
        }

        public string Periods {
            get {
                return this.periodsField;
            }
            set {
                this.periodsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("CustomYear", IsNullable=false)]
        public ConfigurationReportingInfosReportingInfoCustomYear[] CustomScheduleReporting {
            get {
                return this.customScheduleReportingField;
            }
            set {
                this.customScheduleReportingField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quavomex.ru/Schema/pfr/configuration")]
    public abstract class SchemaBase : IPfrFormInfo {
        protected LANBEREL.FormInfrastructure.Interfaces.IFormNameCreator _nameCreator;
        protected IPfrReportingInfo _reportingInfo;
        protected bool _canCreatedByUser;
        protected LANBEREL.Pfr.Repository.Enums.PFRDocumentType _type;
        
        private EditorType editorField;
        
        private Restriction[] restrictionField;
        
        private decimal versionField;

        private bool versionFieldSpecified;
        
        private System.DateTime startField;
        
        private System.DateTime endField;

        private bool endFieldSpecified;
        
        private string schemaField;

        decimal IPfrFormInfo.Version {
            get {
                return Version;
            }
        }

        LANBEREL.Pfr.Repository.Enums.PFRDocumentType IPfrFormInfo.DocumentType {
            get {
                return _type;
            }
        }

        System.DateTime IPfrFormInfo.Start {
            get {
                return Start;
            }
        }

        System.Nullable<System.DateTime> IPfrFormInfo.End {
            get {
                if (EndSpecified) {
                    return End;
                }
                return null;
            }
        }

        string IPfrFormInfo.SchemaResource {
            get {
                return Schema;
            }
        }

        string IPfrFormInfo.Label {
            get {
                return GetTitle();
            }
        }

        LANBEREL.FormInfrastructure.Interfaces.IFormNameCreator IPfrFormInfo.NameCreator {
            get {
                return _nameCreator;
            }
        }

        public LANBEREL.FormInfrastructure.Interfaces.IFormNameCreator NameCreator {
            set {
                _nameCreator = value;
            }
        }

        public bool CanCreatedByUser {
            get {
                return _canCreatedByUser;
            }
        }

        IPfrReportingInfo IPfrFormInfo.ReportingInfo {
            get {
                return _reportingInfo;
            }
        }

        public bool CanUseWorkersData {
            get {
                switch (_type) {
                    case LANBEREL.Pfr.Repository.Enums.PFRDocumentType.SZV_ISH:
                    case LANBEREL.Pfr.Repository.Enums.PFRDocumentType.ODV_1:
                    case LANBEREL.Pfr.Repository.Enums.PFRDocumentType.SZV_TD:
                    case LANBEREL.Pfr.Repository.Enums.PFRDocumentType.SZV_STAGE:
                    case LANBEREL.Pfr.Repository.Enums.PFRDocumentType.SZV_3:
                    case LANBEREL.Pfr.Repository.Enums.PFRDocumentType.SZV_KOR:
                    case LANBEREL.Pfr.Repository.Enums.PFRDocumentType.SZV_M:
                    case LANBEREL.Pfr.Repository.Enums.PFRDocumentType.SZV_6_3_ADV_6_4:
                    case LANBEREL.Pfr.Repository.Enums.PFRDocumentType.DSV_reestr:
                    case LANBEREL.Pfr.Repository.Enums.PFRDocumentType.SZV_6_4_ADV_6_5:
                        return true;
                }
                return false;
            }
        }

        public void SetReportingInfo(IPfrReportingInfo reportingInfo) {
            _reportingInfo = reportingInfo;
        }

        public void SetCanCreateByUser(bool canCreateByUser) {
            _canCreatedByUser = canCreateByUser;
        }

        public void SetType(LANBEREL.Pfr.Repository.Enums.PFRDocumentType type) {
            _type = type;
        }

        public override string ToString() {
            return this.GetTitle();
        }

        private string GetTitle() {
            if (_reportingInfo == null) {
                return "";
            }
            return ((LANBEREL.Repository.Entities.IBaseReportingInfo)_reportingInfo).Label;
        }

        public EditorType Editor {
            get {
                return this.editorField;
            }
            set {
                this.editorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Restriction")]
        public Restriction[] Restriction {
            get {
                return this.restrictionField;
            }
            set {
                this.restrictionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VersionSpecified {
            get {
                return this.versionFieldSpecified;
            }
            set {
                this.versionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime End {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndSpecified {
            get {
                return this.endFieldSpecified;
            }
            set {
                this.endFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
        public string Schema {
            get {
                return this.schemaField;
            }
            set {
                this.schemaField = value;
            }
        }

        public abstract string FormResource { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.quavomex.ru/Schema/pfr/configuration")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.quavomex.ru/Schema/pfr/configuration", IsNullable=false)]
    public class Configuration {
        
        private ConfigurationDefaultConfiguration defaultConfigurationField;
        
        private ConfigurationReportingInfos reportingInfosField;
        
        private ConfigurationSchemas schemasField;
        
        public ConfigurationDefaultConfiguration DefaultConfiguration {
            get {
                return this.defaultConfigurationField;
            }
            set {
                this.defaultConfigurationField = value;
            }
        }
        
        public ConfigurationReportingInfos ReportingInfos {
            get {
                return this.reportingInfosField;
            }
            set {
                this.reportingInfosField = value;
            }
        }
        
        public ConfigurationSchemas Schemas {
            get {
                return this.schemasField;
            }
            set {
                this.schemasField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.quavomex.ru/Schema/pfr/configuration")]
    [System.Xml.Serialization.XmlRootAttribute("DefaultConfiguration", Namespace="http://www.quavomex.ru/Schema/pfr/configuration")]
    public class ConfigurationDefaultConfiguration : object {
        
        private string nameCreatorField;
        
        private FormType formTypeField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NameCreator {
            get {
                return this.nameCreatorField;
            }
            set {
                this.nameCreatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FormType FormType {
            get {
                return this.formTypeField;
            }
            set {
                this.formTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.quavomex.ru/Schema/pfr/configuration")]
    [System.Xml.Serialization.XmlRootAttribute("ReportingInfos", Namespace="http://www.quavomex.ru/Schema/pfr/configuration")]
    public class ConfigurationReportingInfos : object {
        
        private ConfigurationReportingInfosReportingInfo[] reportingInfoField;
        
        private ConfigurationReportingInfosMonthlyReportingInfo[] monthlyReportingInfoField;
        
        [System.Xml.Serialization.XmlElementAttribute("ReportingInfo")]
        public ConfigurationReportingInfosReportingInfo[] ReportingInfo {
            get {
                return this.reportingInfoField;
            }
            set {
                this.reportingInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("MonthlyReportingInfo")]
        public ConfigurationReportingInfosMonthlyReportingInfo[] MonthlyReportingInfo {
            get {
                return this.monthlyReportingInfoField;
            }
            set {
                this.monthlyReportingInfoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.quavomex.ru/Schema/pfr/configuration")]
    public class ConfigurationSchemas : object {
        
        private ConfigurationSchemasSchema[] schemaField;
        
        private ConfigurationSchemasHtmlSchema[] htmlSchemaField;
        
        private ConfigurationSchemasSchemaNonCreate[] schemaNonCreateField;
        
        private ConfigurationSchemasHtmlSchemaNonCreate[] htmlSchemaNonCreateField;
        
        [System.Xml.Serialization.XmlElementAttribute("Schema")]
        public ConfigurationSchemasSchema[] Schema {
            get {
                return this.schemaField;
            }
            set {
                this.schemaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("HtmlSchema")]
        public ConfigurationSchemasHtmlSchema[] HtmlSchema {
            get {
                return this.htmlSchemaField;
            }
            set {
                this.htmlSchemaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SchemaNonCreate")]
        public ConfigurationSchemasSchemaNonCreate[] SchemaNonCreate {
            get {
                return this.schemaNonCreateField;
            }
            set {
                this.schemaNonCreateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("HtmlSchemaNonCreate")]
        public ConfigurationSchemasHtmlSchemaNonCreate[] HtmlSchemaNonCreate {
            get {
                return this.htmlSchemaNonCreateField;
            }
            set {
                this.htmlSchemaNonCreateField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.quavomex.ru/Schema/pfr/configuration")]
    [System.Xml.Serialization.XmlRootAttribute("Schema", Namespace="http://www.quavomex.ru/Schema/pfr/configuration")]
    public class ConfigurationSchemasSchema : SchemaBase {
        
        private string reportingInfoField;
        
        private string formField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ReportingInfo {
            get {
                return this.reportingInfoField;
            }
            set {
                this.reportingInfoField = value;
            }
        }
        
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
            get {
                return Form;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.quavomex.ru/Schema/pfr/configuration")]
    [System.Xml.Serialization.XmlRootAttribute("SchemaNonCreate", Namespace="http://www.quavomex.ru/Schema/pfr/configuration")]
    public class ConfigurationSchemasSchemaNonCreate : SchemaBase {
        
        private string documentTypeField;
        
        private string formField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DocumentType {
            get {
                return this.documentTypeField;
            }
            set {
                this.documentTypeField = value;
            }
        }
        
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
            get {
                return Form;
            }
        }
    }
}
