/*
 * Declares two enums that pair each member with a text through the StringValue attribute from
 * LANBEREL.Utility.Reflection: TaxGroupNames holds two group entries and TaxParamNames holds the
 * parameter names. Code that needs a name can hold an enum member and read the attached text, so
 * member spelling and text spelling can differ. In TaxParamNames, only the first two members have
 * texts that do not spell their own names; for the rest, renaming a member leaves its text alone.
 * Numeric values come from implicit counting plus two pinned members, so position in the list
 * decides most values.
 */
namespace LANBEREL.FormInfrastructure.SearchParamEngine
{

    using LANBEREL.Utility.Reflection;

    /// <summary>
    /// Group names; the StringValue text, not the member name, is the string used for each group.
    /// </summary>
    public enum TaxGroupNames
    {
        /// <summary>
        /// XML has the implicit value 0 and text "Xml"; member name and text differ in case, so
        /// code that reads the attribute gets the mixed-case form.
        /// </summary>
        [StringValue("Xml")]
        XML,

        /// <summary>
        /// TXT is 1 by counting; swapping it with XML would swap both numeric values while keeping
        /// each text with its member.
        /// </summary>
        [StringValue("Txt")]
        TXT
    }

    /// <summary>
    /// Each member's StringValue gives its parameter name. Numeric values count up from 0 unless
    /// set, so inserting or reordering members above PriznDoc shifts every later implicit value.
    /// </summary>
    public enum TaxParamNames
    {
        /// <summary>
        /// INN_NP is 0 as the first implicit member; its text "InnNP" drops the underscore and
        /// changes case, so a search by the member's own name would not find this text.
        /// </summary>
        [StringValue("InnNP")]
        INN_NP,

        /// <summary>
        /// KPP_NP is 1; like INN_NP, its text "KppNP" does not match the member name, and these two
        /// are the only such cases in this enum.
        /// </summary>
        [StringValue("KppNP")]
        KPP_NP,

        /// <summary>
        /// KND is 2 and its text is "KND" in capitals; Knd, DocKND, DocKnd and FormKND further down
        /// carry different texts, so each is a separate entry.
        /// </summary>
        [StringValue("KND")]
        KND,

        [StringValue("FormVersion")]
        FormVersion,

        [StringValue("FileId")]
        FileId,

        [StringValue("SignerEmail")]
        SignerEmail,

        [StringValue("SignerPrPodp")]
        SignerPrPodp,

        [StringValue("SignerPost")]
        SignerPost,

        [StringValue("SignerInn")]
        SignerInn,

        [StringValue("SignerPhone")]
        SignerPhone,

        [StringValue("SignerFIO_Name")]
        SignerFIO_Name,

        [StringValue("SignerFIO_Patronymic")]
        SignerFIO_Patronymic,

        [StringValue("SignerFIO_Surname")]
        SignerFIO_Surname,

        [StringValue("SignerRepresent_DocName")]
        SignerRepresent_DocName,

        [StringValue("FinancialSecurityTypeCode")]
        FinancialSecurityTypeCode,

        [StringValue("ActivityCode")]
        ActivityCode,

        [StringValue("DeptCode")]
        DeptCode,

        [StringValue("ReportingPeriod")]
        ReportingPeriod,

        [StringValue("ReportingYear")]
        ReportingYear,

        [StringValue("Workactivitycode")]
        Workactivitycode,

        [StringValue("CorrectionNumber")]
        CorrectionNumber,

        [StringValue("IonServiceCode")]
        IonServiceCode,

        [StringValue("DateDoc")]
        DateDoc,

        [StringValue("NameOrg")]
        NameOrg,

        [StringValue("FIO_Name")]
        FIO_Name,

        [StringValue("FIO_Surname")]
        FIO_Surname,

        [StringValue("FIO_Patronymic")]
        FIO_Patronymic,

        [StringValue("DocumentIndex")]
        DocumentIndex,

        [StringValue("Journal")]
        Journal,

        [StringValue("ReportingPeriodType")]
        ReportingPeriodType,

        [StringValue("Okpo")]
        Okpo,

        [StringValue("InvoiceFunc")]
        InvoiceFunc,

        [StringValue("TaxCode")]
        TaxCode,

        [StringValue("TaxSchemaNamespace")]
        TaxSchemaNamespace,

        [StringValue("Marking")]
        Marking,

        [StringValue("ChFactNum")]
        ChFactNum,

        [StringValue("ChFactDate")]
        ChFactDate,
        /// <summary>
        /// TotalCost is 37, the last value before PriznDoc; adding a member anywhere above this
        /// point moves PriznDoc to 39 and leaves no gap before the pinned 40.
        /// </summary>
        [StringValue("TotalCost")]
        TotalCost,

        /// <summary>
        /// PriznDoc takes 38 by counting; 39 is left unused because the next member is pinned to
        /// 40.
        /// </summary>
        [StringValue("PriznDoc")]
        PriznDoc,

        /// <summary>
        /// Explicit values keep these two fixed at 40 and 41 whatever is added above them.
        /// </summary>
        [StringValue("CancellingFileName")]
        CancellingFileName = 40,
        /// <summary>
        /// If PriznDoc ever counted up to 40 because members were added above it, it would share
        /// the value 40 with CancellingFileName. C# allows this, but converting the number back to
        /// a member would then be ambiguous.
        /// </summary>
        [StringValue("RejectedFileName")]
        RejectedFileName = 41,


        /// <summary>
        /// Counting resumes after 41, so Traceable is 42 and XmlDocName is 47; a new member placed
        /// here renumbers those after it.
        /// </summary>
        [StringValue("Traceable")]
        Traceable,

        /// <summary>
        /// ScanDocName is 43 and InnPrincipalOrg is 44, traced by counting on from Traceable at 42.
        /// </summary>
        [StringValue("ScanDocName")]
        ScanDocName,
        
        [StringValue("InnPrincipalOrg")]
        InnPrincipalOrg,
        /// <summary>
        /// InnPrincipalPerson is 45; it differs from InnPrincipalOrg only in the last word, so a
        /// lookup by text prefix alone would match both.
        /// </summary>
        [StringValue("InnPrincipalPerson")]
        InnPrincipalPerson,

        [StringValue("DeclarationName")]
        DeclarationName,

        [StringValue("XmlDocName")]
        XmlDocName,

        /// <summary>
        /// Amendment is 48, the first of a run in which each member directly follows the previous
        /// one with no pinned values, so every value from here to the end moves together when a
        /// member is inserted above.
        /// </summary>
        [StringValue("Amendment")]
        Amendment,
        [StringValue("AnnexName")]
        AnnexName,
        [StringValue("AssignmentOfCodes")]
        AssignmentOfCodes,
        [StringValue("AttrKND")]
        AttrKND,
        [StringValue("AttrVersion")]
        AttrVersion,
        [StringValue("BranchName")]
        BranchName,
        [StringValue("C_Face_Rep_INN")]
        C_Face_Rep_INN,
        [StringValue("C_Organ_INN_YL")]
        C_Organ_INN_YL,
        [StringValue("CompId")]
        CompId,
        [StringValue("CompanyInn")]
        CompanyInn,
        [StringValue("CompanyKpp")]
        CompanyKpp,
        [StringValue("CompanyRepFirstName")]
        CompanyRepFirstName,
        [StringValue("CompanyRepLastName")]
        CompanyRepLastName,
        [StringValue("CompanyRepMidName")]
        CompanyRepMidName,
        [StringValue("CompanyRepOrgName")]
        CompanyRepOrgName,
        [StringValue("ContentDate")]
        ContentDate,
        [StringValue("CorrNumber")]
        CorrNumber,
        [StringValue("CorrectiveType")]
        CorrectiveType,
        [StringValue("DKND")]
        DKND,
        [StringValue("DocCode")]
        DocCode,
        [StringValue("DocDate")]
        DocDate,
        [StringValue("DocHeadYear")]
        DocHeadYear,
        [StringValue("DocIdentifier")]
        DocIdentifier,
        [StringValue("DocKND")]
        DocKND,
        [StringValue("DocKind")]
        DocKind,
        /// <summary>
        /// DocKnd (73) and DocKND (71) have texts that differ only in letter case, so they stay
        /// distinct only where text is compared with case in mind.
        /// </summary>
        [StringValue("DocKnd")]
        DocKnd,
        [StringValue("DocLabel")]
        DocLabel,
        [StringValue("DocName")]
        DocName,
        [StringValue("DocNumber")]
        DocNumber,
        [StringValue("DocPeriod")]
        DocPeriod,
        [StringValue("DocType")]
        DocType,
        [StringValue("DocVersion")]
        DocVersion,
        [StringValue("DockindH")]
        DockindH,
        [StringValue("DockindJ")]
        DockindJ,
        [StringValue("DocumentDate")]
        DocumentDate,
        [StringValue("DocumentNumber")]
        DocumentNumber,
        [StringValue("DocumentType")]
        DocumentType,
        [StringValue("Document_IdentificatorOfAnnul")]
        Document_IdentificatorOfAnnul,
        [StringValue("ED_SED_DOC_ID")]
        ED_SED_DOC_ID,
        [StringValue("EncryptPublicKeyHash")]
        EncryptPublicKeyHash,
        [StringValue("ExonerementAttachName")]
        ExonerementAttachName,
        [StringValue("ExpBuhINNFL")]
        ExpBuhINNFL,
        [StringValue("ExternalRequestTypeCode")]
        ExternalRequestTypeCode,
        /// <summary>
        /// FIRSTNAME is 91; its all-capital text is separate from the other first-name entries such
        /// as INDFirstName and IndivFirstName, which carry their own texts.
        /// </summary>
        [StringValue("FIRSTNAME")]
        FIRSTNAME,
        [StringValue("FileName")]
        FileName,
        [StringValue("FileVersion")]
        FileVersion,
        [StringValue("Footer_B_CorrectNumber")]
        Footer_B_CorrectNumber,
        [StringValue("Footer_B_Period")]
        Footer_B_Period,
        [StringValue("Footer_B_Year")]
        Footer_B_Year,
        [StringValue("FormKND")]
        FormKND,
        [StringValue("Function")]
        Function,
        [StringValue("GdN")]
        GdN,
        [StringValue("GeneralKND")]
        GeneralKND,
        [StringValue("GeneralTaxDataCorrectionNumber")]
        GeneralTaxDataCorrectionNumber,
        [StringValue("GeneralTaxDataTaxYear")]
        GeneralTaxDataTaxYear,
        [StringValue("GeneralVersion")]
        GeneralVersion,
        [StringValue("INDFirstName")]
        INDFirstName,
        [StringValue("INDPatronymic")]
        INDPatronymic,
        [StringValue("INDSurname")]
        INDSurname,
        /// <summary>
        /// INN is 107 and Inn is 111. Their texts differ only in case, so a case-insensitive
        /// comparison would match both members.
        /// </summary>
        [StringValue("INN")]
        INN,
        [StringValue("IndivFirstName")]
        IndivFirstName,
        [StringValue("IndivLastName")]
        IndivLastName,
        [StringValue("IndivSecondName")]
        IndivSecondName,
        [StringValue("Inn")]
        Inn,
        [StringValue("InventoryNumber")]
        InventoryNumber,
        [StringValue("IonID")]
        IonID,
        [StringValue("KNDVersion")]
        KNDVersion,
        /// <summary>
        /// KPP is 115 and Kpp is 119; like INN and Inn, they differ only in case, and KPPValue
        /// (116) sits between them because of where it appears in the list.
        /// </summary>
        [StringValue("KPP")]
        KPP,
        [StringValue("KPPValue")]
        KPPValue,
        /// <summary>
        /// Knd is 117, separate from KND at 2; the same text in a different case maps to a
        /// different numeric value.
        /// </summary>
        [StringValue("Knd")]
        Knd,
        [StringValue("KndIdentificator")]
        KndIdentificator,
        [StringValue("Kpp")]
        Kpp,
        [StringValue("LASTNAME")]
        LASTNAME,
        [StringValue("MainDocumentEncryptPublicKeyHash")]
        MainDocumentEncryptPublicKeyHash,
        [StringValue("MiddleNameSignerFl")]
        MiddleNameSignerFl,
        [StringValue("MonitoringAttachName")]
        MonitoringAttachName,
        [StringValue("MotivViborESHN_AppliedFiles")]
        MotivViborESHN_AppliedFiles,
        [StringValue("MotivViborOSNO_AppliedFiles")]
        MotivViborOSNO_AppliedFiles,
        [StringValue("NP_RequestCode")]
        NP_RequestCode,
        [StringValue("NameCompany")]
        NameCompany,
        [StringValue("NameSignerFl")]
        NameSignerFl,
        [StringValue("NdflVersion")]
        NdflVersion,
        [StringValue("NumberOfCorrectionRequests")]
        NumberOfCorrectionRequests,
        [StringValue("ORG_FULL_NAME")]
        ORG_FULL_NAME,
        [StringValue("OperationPeriodCode")]
        OperationPeriodCode,
        [StringValue("Order693PeriodCode")]
        Order693PeriodCode,
        [StringValue("OrgName")]
        OrgName,
        [StringValue("Period")]
        Period,
        [StringValue("PeriodType")]
        PeriodType,
        [StringValue("PrintCurrentDate")]
        PrintCurrentDate,
        [StringValue("ProcurationAuthority")]
        ProcurationAuthority,
        [StringValue("ReportYear")]
        ReportYear,
        [StringValue("ReportingPeriodCode")]
        ReportingPeriodCode,
        [StringValue("SECONDNAME")]
        SECONDNAME,
        [StringValue("SenderInn")]
        SenderInn,
        [StringValue("SenderKpp")]
        SenderKpp,
        [StringValue("StandardVersion")]
        StandardVersion,
        [StringValue("SurnameSignerFl")]
        SurnameSignerFl,
        [StringValue("TaxAuthorityCode")]
        TaxAuthorityCode,
        [StringValue("TaxOrganCode")]
        TaxOrganCode,
        [StringValue("TaxPeriodLast")]
        TaxPeriodLast,
        [StringValue("TaxVersion")]
        TaxVersion,
        [StringValue("TaxpayerRepresentative")]
        TaxpayerRepresentative,
        [StringValue("TitleInnfl")]
        TitleInnfl,
        [StringValue("TitleKpp")]
        TitleKpp,
        [StringValue("Tracing")]
        Tracing,
        [StringValue("UploadDate")]
        UploadDate,
        /// <summary>
        /// VERSION (155) and Version (158) have texts that differ only in case, with VersForm and
        /// VersProg between them.
        /// </summary>
        [StringValue("VERSION")]
        VERSION,
        [StringValue("VersForm")]
        VersForm,
        [StringValue("VersProg")]
        VersProg,
        [StringValue("Version")]
        Version,
        [StringValue("Year")]
        Year,
        /// <summary>
        /// Версия is 160. Members and texts from here on use Cyrillic identifiers, which C#
        /// accepts, and each text matches its member name exactly, as in the Latin members above.
        /// </summary>
        [StringValue("Версия")]
        Версия,
        [StringValue("ДейежЛиц")]
        ДейежЛиц,
        [StringValue("ИННсогласно")]
        ИННсогласно,
        [StringValue("Имя")]
        Имя,
        [StringValue("КППвупр")]
        КППвупр,
        [StringValue("КодОбесп")]
        КодОбесп,
        [StringValue("НаимОрганиз")]
        НаимОрганиз,
        [StringValue("Отчество")]
        Отчество,
        /// <summary>
        /// Пакет_UID is 168, mixing Cyrillic and Latin letters in one identifier; its text keeps
        /// the same mix.
        /// </summary>
        [StringValue("Пакет_UID")]
        Пакет_UID,
        [StringValue("ТипПодразд")]
        ТипПодразд,
        [StringValue("Фамилия")]
        Фамилия,
        /// <summary>
        /// The last member takes the value 171 by counting from Traceable at 42 through every
        /// member after it; a member added at the end takes 172 without moving any existing value.
        /// </summary>
        [StringValue("ЭлектрРеэстрИдПредИЮЛ_01")]
        ЭлектрРеэстрИдПредИЮЛ_01
    }
}
