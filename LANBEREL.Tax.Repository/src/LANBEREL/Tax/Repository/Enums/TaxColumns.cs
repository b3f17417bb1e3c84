namespace LANBEREL.Tax.Repository.Enums
{
    /// <summary>
    /// Колонки списков налоговых документов, которые пользователь может отключить; stored as
    /// numbers with the disabled columns.
    /// </summary>
    public enum TaxColumns
    {
        Company,
        Department,
        Region,
        DocumentRoute,
        Description,
        FileName,
        ReportingPeriod,
        ReportingYear,
        CorrectionNumber,
        FillingDate,
        DocumentState,
        AuthorName,
        UserLogin
    }
}
