namespace LANBEREL.FormInfrastructure.Enums
{
    /// <summary>
    /// Keys of the values used to build a form file name; callers look values up by member, so new
    /// members should be added at the end.
    /// </summary>
    public enum FormNameCreateParams
    {
        IsIndividual,
        Inn,
        Kpp,
        RelayTaxCode,
        TargetTaxCode,
        Date,
        GUID,
        RegNum,
        RegisterNumberForToday,
        YearNum,
        QuartNum,
        Reportingyear,
        Reportingperiod,
        TaxType,
        TaxSubtype,
        TaxFinancialSecurityTypeCode,
        PFRRegNumber,
        PFRDepartmentNumber,
        PFROrgPackNumber,
        PFRPackDate,
        PFROrgUnit,
        PFRUnitPackNumber,
        EDORecipientID,
        EDOSubmiterID,
        DistrictCode,
        SNILS,
        CodePFRAgency,
        ExchangeID,
        AppointmentPensionDate,
        TypeOfSeniority,
        TypeOfActivity,
        TyoeOfDept,
        TaxFinTypecode,
        FsrarFormCode,
        ShortCompanyName,
        FullCompanyName,
        RegionCode,
        IsMarking,
        IsTraceable,
        DisabiltySheetNumber
    }
}
