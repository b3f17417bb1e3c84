using System;

namespace LANBEREL.Repository.ProgressReport
{
    /// <summary>
    /// Progress report shared by the items of a scheduler: it keeps the last reported error, which
    /// the scheduler reads after each item and then clears.
    /// </summary>
    public interface IShedulProgressReport : IProgressReport
    {
        bool HasError { get; }
        Exception Exception { get; }
        void ClearError();
    }
}
