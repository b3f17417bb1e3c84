using System;
using LANBEREL.Repository.ProgressReport.Enums;

namespace LANBEREL.Repository.ProgressReport
{
    /// <summary>
    /// Receives the progress, errors and extra information of a running activity.
    /// </summary>
    public interface IProgressReport
    {
        void ReportProgress(string progress);
        void ReportProgress(string progress, ProgressReportState progressState);
        void ReportProgress(int percentage);
        void ReportError(Exception ex);
        void ReportError(string errorMessage);
        void ReportValidationError(string errorMessage);
        void AddAdditionalInformation(string key, object value);
        void ReportHeader(string headerText);
    }
}
