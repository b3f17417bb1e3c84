/*
 * Makes the XML-bound configuration classes usable as IPribevioReportingInfo and
 * IPribevioFormInfo. Most interface members are explicit and forward to the serialized properties.
 * Tax systems, taxpayer types, other taxes, a schema's reporting info, its name creator and its
 * user-creatable flag are not read from XML: they must be pushed in afterwards through the Set*
 * methods and the NameCreator setter. Until then those members return null or false, and a
 * schema's label is empty. The Configuration and ConfigurationSchemas constructors pre-create
 * child objects, so elements missing from the XML still leave non-null members behind.
 */
namespace LANBEREL.Pribevio.FormInfrastructure.Forms
{
    using System.Collections.Generic;
    using System.Linq;
    using Repository.Enums;
    using LANBEREL.FormInfrastructure.Data;
    using LANBEREL.Pribevio.FormInfrastructure.Forms.Specifications;
    using LANBEREL.Utility.Specifications;

    public partial class ConfigurationReportingInfo : IPribevioReportingInfo
    {
        /// <summary>
        /// Filled only by SetTaxSystems and unrelated to the XML-bound TaxSystems list of
        /// TaxSystemTypeTaxSystem, which nothing here converts; until the setter runs,
        /// IReportingInfo.TaxSystems returns null. The same holds for _taxTypes with SetTaxTypes
        /// and _otherTaxes with SetOtherTaxes.
        /// </summary>
        protected List<LANBEREL.Repository.Enums.TaxationSystemEnum> _taxSystems;
        protected List<LANBEREL.Repository.Enums.TaxpayerTypeEnum> _taxTypes;
        IEnumerable<LANBEREL.Repository.Enums.OtherTaxesEnum> _otherTaxes;

        string LANBEREL.Repository.Entities.IBaseReportingInfo.Identifier
        {
            // The identifier is the enum member name of the FormType attribute, for example
            // "Pribevio4".
            get { return this.FormType.ToString(); }
        }

        string LANBEREL.Repository.Entities.IBaseReportingInfo.Label
        {
            get { return this.Label; }
        }

        System.Collections.Generic.List<LANBEREL.Repository.Enums.TaxationSystemEnum> LANBEREL.Repository.Entities.IReportingInfo.TaxSystems
        {
            get { return _taxSystems; }
        }

        System.Collections.Generic.List<LANBEREL.Repository.Enums.TaxpayerTypeEnum> LANBEREL.Repository.Entities.IBaseReportingInfo.TaxpayerTypes
        {
            get { return _taxTypes; }
        }

        System.Collections.Generic.List<string> LANBEREL.Repository.Entities.IBaseReportingInfo.PeriodCodes
        {
            get
            {
                // An absent Periods attribute gives an empty list instead of null, so callers can
                // enumerate the codes without a check.
                if (this.Periods == null)
                    return new List<string>();
                // Codes are separated by single spaces, for example "21 31 33" gives ["21", "31",
                // "33"].
                return this.Periods.Split(' ').ToList();
            }
        }

        Repository.Enums.FormType FormInfrastructure.Forms.IPribevioReportingInfo.FormType
        {
            get { return this.FormType; }
        }

        public void SetTaxSystems(List<LANBEREL.Repository.Enums.TaxationSystemEnum> taxSystems)
        {
            // Keeps the caller's list reference, so later changes to that list show through the
            // interface property.
            _taxSystems = taxSystems;
        }

        public void SetTaxTypes(List<LANBEREL.Repository.Enums.TaxpayerTypeEnum> taxTypes)
        {
            _taxTypes = taxTypes;
        }

        public void SetOtherTaxes(IEnumerable<LANBEREL.Repository.Enums.OtherTaxesEnum> otherTaxes)
        {
            _otherTaxes = otherTaxes;
        }

        IEnumerable<LANBEREL.Repository.Enums.OtherTaxesEnum> LANBEREL.Repository.Entities.IReportingInfo.OtherTaxes
        {
            get { return _otherTaxes; }
        }

        public override string ToString()
        {
            // Returns the Label element as read, which is null when the XML has no Label.
            return this.Label;
        }
    }


    public partial class SchemaBase : IPribevioFormInfo
    {
        /// <summary>
        /// This field, _reportingInfo and _canCreatedByUser are not filled by deserialization; they
        /// are set afterwards through the NameCreator setter, SetReportingInfo and
        /// SetCanCreateByUser.
        /// </summary>
        protected LANBEREL.FormInfrastructure.Interfaces.IFormNameCreator _nameCreator;
        protected IPribevioReportingInfo _reportingInfo;
        protected bool _canCreatedByUser;

        public bool CanCreatedByUser
        {
            get { return _canCreatedByUser; }
        }

        string IPribevioFormInfo.Version
        {
            get { return this.Version; }
        }

        System.DateTime IPribevioFormInfo.Start
        {
            get { return this.Start; }
        }

        System.DateTime? IPribevioFormInfo.End
        {
            get
            {
                // When the End attribute is absent, the field keeps default(DateTime), and this is
                // reported as null, meaning the form has no end date.
                if (this.End != default(System.DateTime))
                    return this.End;

                return null;
            }
        }

        string IPribevioFormInfo.DescriptionSchema
        {
            get { return this.DescriptionSchema; }
            // Writes the serialized property itself, so a value set through the interface is also
            // what the XML carries when written back out.
            set { this.DescriptionSchema = value; }
        }

        List<TalmetraCore.Enums.TalmetraTranslationType> IPribevioFormInfo.TalmetraTranslationTypes
        {
            get { return this.TalmetraTranslationTypes; }
            // Replaces the list object that the constructor created, so a null value here leaves
            // the property null.
            set { this.TalmetraTranslationTypes = value; }
        }

        string IPribevioFormInfo.SchemaResource
        {
            // This is the Schema attribute, which FormSchemasFacade passes to the XSD repository
            // to open the schema streams.
            get { return this.Schema; }
        }

        string IPribevioFormInfo.FormResource
        {
            get { return this.Form; }
        }

        string IPribevioFormInfo.Label
        {
            get { return this.GetTitle(); }
        }

        LANBEREL.FormInfrastructure.Interfaces.IFormNameCreator IPribevioFormInfo.NameCreator
        {
			get { return _nameCreator; }
        }

        /// <summary>
        /// Write-only. The value is read back only through the explicit
        /// IPribevioFormInfo.NameCreator member.
        /// </summary>
        public LANBEREL.FormInfrastructure.Interfaces.IFormNameCreator NameCreator
        {
            set { this._nameCreator = value; }
        }

        IPribevioReportingInfo IPribevioFormInfo.ReportingInfo
        {
            get { return _reportingInfo; }
        }

        public void SetReportingInfo(IPribevioReportingInfo reportingInfo)
        {
            // The reporting info set here supplies Label and ToString, and
            // PribevioFormInfoFacade.GetActualForm matches on its FormType; a schema left without
            // one is never found by GetActualForm.
            _reportingInfo = reportingInfo;
        }

        public void SetCanCreateByUser(bool canCreateByUser)
        {
            // The only way to change CanCreatedByUser, which stays false otherwise.
            _canCreatedByUser = canCreateByUser;
        }

        public Repository.Enums.DocumentType DocumentType
        {
            get
            {
                // Maps each form type to the document type stored for it. All the registers share
                // RegistryInfo. A form type added to the enum must get a case here, or this
                // getter throws for it.
                switch (this.FormType)
                {
                    case FormType.Pribevio4:
                        return DocumentType.Pribevio4;
                    case FormType.ReestrBirthOfChild:
                    case FormType.ReestrCareOfChild:
                    case FormType.ReestrTemporaryDisability:
                    case FormType.ReestrPregnancyAndChildbirth:
                    case FormType.ReestrEarlyPregnancy:
                    case FormType.ReestrProfTrauma:
                        return DocumentType.RegistryInfo;
                    case FormType.POVED:
                        return DocumentType.POVED;
                    case FormType.IncentivePayments:
                        return DocumentType.IncentivePayments;
                    case FormType.PvsoNotice:
                        return DocumentType.PvsoNotice;
                    case FormType.ReestrPosobPoPogr:
                        return DocumentType.ReestrPosobPoPogr;
                    case FormType.ReestrDopOp4Day:
                        return DocumentType.ReestrDopOp4Day;
                    case FormType.InsuredPerson:
                        return DocumentType.InsuredPerson;
                    case FormType.MismatchInfo:
                        return DocumentType.MismatchInfo;
                    case FormType.ConfirmationRequest:
                        return DocumentType.ConfirmationRequest;
                    case FormType.PaymentStatusNotice:
                        return DocumentType.PaymentStatusNotice;
                    case FormType.ChangeElnNotice:
                        return DocumentType.ChangeElnNotice;
                    case FormType.InsuredPersonResponse:
                        return DocumentType.InsuredPersonResponse;
                    case FormType.EventLife:
                        return DocumentType.EventLife;
                    case FormType.EventLifeResult:
                        return DocumentType.EventLifeResult;
                    case FormType.ApproveSocialAssist:
                        return DocumentType.ApproveSocialAssist;
                    case FormType.ApproveSocialAssistResult:
                        return DocumentType.ApproveSocialAssistResult;
                    case FormType.PaymentStatusRequest:
                        return DocumentType.PaymentStatusRequest;
                    case FormType.PaymentStatusResponse:
                        return DocumentType.PaymentStatusResponse;
                    case FormType.NoticeTerminationRequest:
                        return DocumentType.NoticeTerminationRequest;
                    case FormType.NoticeTerminationResponse:
                        return DocumentType.NoticeTerminationResponse;
                    default:
                        throw new System.Exception("Для данного типа формы нет соответствующего типа документа");
                }
            }
        }

        /// <summary>
        /// Тип формы ФСС
        /// </summary>
        public FormType PribevioFormType
        {
            // This is the schema's own FormType attribute, not the reporting info's;
            // GetFormByYearAndQuart filters on this one.
            get { return this.FormType; }
        }

        public override string ToString()
        {
            return this.GetTitle();
        }

        string GetTitle()
        {
            // A schema whose reporting info was never set gets an empty title, so ToString and the
            // Label seen through IPribevioFormInfo never return null.
            if (_reportingInfo == null)
                return "";

            return _reportingInfo.Label;
        }
    }

    public partial class Configuration
    {
        /// <summary>
        /// XmlSerializer runs this constructor before reading, so a document without
        /// DefaultConfiguration, ReportingInfos or Schemas still leaves these as empty objects.
        /// </summary>
        public Configuration()
        {
            this._schemas = new ConfigurationSchemas();
            this._reportingInfos = new System.Collections.Generic.List<ConfigurationReportingInfo>();
            this._defaultConfiguration = new ConfigurationDefaultConfiguration();
        }
    }

    public partial class ConfigurationDefaultConfiguration
    {
    }

    public partial class Restriction
    {
    }

    public partial class EditorType
    {
    }

    public partial class ConfigurationSchemas
    {
        public ConfigurationSchemas()
        {
            // Only the Schema and SchemaNonCreate lists are created here; HtmlSchema and
            // HtmlSchemaNonCreate are left null.
            this._schemaNonCreate = new System.Collections.Generic.List<ConfigurationSchemasSchemaNonCreate>();
            this._schema = new System.Collections.Generic.List<ConfigurationSchemasSchema>();
        }
    }

    public partial class ConfigurationSchemasSchema
    {
    }
    
    public partial class ConfigurationSchemasSchemaNonCreate
    {
    }

    public partial class HtmlSchema
    {
    }
    
    public partial class HtmlSchemaNonCreate
    {
    }
}
