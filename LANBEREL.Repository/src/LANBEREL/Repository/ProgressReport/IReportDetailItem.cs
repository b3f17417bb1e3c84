namespace LANBEREL.Repository.ProgressReport
{
    /// <summary>
    /// A summary line of a finished activity (counts per kind of result) that a report gathers and
    /// merges with the items of the same kind.
    /// </summary>
    public interface IReportDetailItem
    {
        string Text { get; }

        bool CanMerge(IReportDetailItem detail);

        void Merge(IReportDetailItem detail);
    }

    /// <summary>
    /// A progress report that also gathers the summary items of the activities reporting to it.
    /// </summary>
    public interface IWithDetailsReport
    {
        void AddDetails(IReportDetailItem detail);
    }
}
