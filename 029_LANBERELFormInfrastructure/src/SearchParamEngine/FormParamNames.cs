namespace LANBEREL.FormInfrastructure.SearchParamEngine
{

    using LANBEREL.Utility.Reflection;

    /// <summary>
    /// Group names; the StringValue text, not the member name, is the string used for each group.
    /// </summary>
    public enum TaxGroupNames
    {
        [StringValue("Xml")]
        XML,

        [StringValue("Txt")]
        TXT
    }

    /// <summary>
    /// Each member's StringValue gives its parameter name. Numeric values count up from 0 unless
    /// set, so inserting or reordering members above PriznDoc shifts every later implicit value.
    /// </summary>
    public enum TaxParamNames
    {
        [StringValue("InnNP")]
        INN_NP,

        [StringValue("KppNP")]
        KPP_NP,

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
        [StringValue("RejectedFileName")]
        RejectedFileName = 41,


        /// <summary>
        /// Counting resumes after 41, so Traceable is 42 and XmlDocName is 47; a new member placed
        /// here renumbers those after it.
        /// </summary>
        [StringValue("Traceable")]
        Traceable,

        [StringValue("ScanDocName")]
        ScanDocName,
        
        [StringValue("InnPrincipalOrg")]
        InnPrincipalOrg,
        [StringValue("InnPrincipalPerson")]
        InnPrincipalPerson,

        [StringValue("DeclarationName")]
        DeclarationName,

        [StringValue("XmlDocName")]
        XmlDocName
    }
}
