namespace LANBEREL.Repository.ProgressReport.Enums
{
    /// <summary>
    /// State of the operation whose progress is reported.
    /// </summary>
    public enum ProgressReportState
    {
        InProgress,
        Completed,
        CompletedWithValidationErrors,
        Halted,
        Error,
        Failed
    }
}
