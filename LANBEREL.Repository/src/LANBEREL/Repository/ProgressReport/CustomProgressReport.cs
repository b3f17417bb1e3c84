/*
 * Adapts IProgressReport to two delegates supplied by the caller: progress text goes to one, and
 * errors, always as exceptions, go to the other. Percentages are sent as their decimal text,
 * headers as ordinary progress, and plain error messages are wrapped in a new Exception.
 */
using LANBEREL.Repository.Delegates;
using LANBEREL.Repository.ProgressReport.Enums;

namespace LANBEREL.Repository.ProgressReport
{
    public class CustomProgressReport : IProgressReport
    {
        private ReportProgressDelegate _reportProgress;
        private ReportErrorDelegate _reportError;

        public CustomProgressReport(ReportProgressDelegate progressReport, ReportErrorDelegate errorReport)
        {
            // Null delegates are replaced with lambdas that do nothing, so the Invoke calls never
            // hit null.
            _reportProgress = progressReport ?? (s => { });
            _reportError = errorReport ?? (err => { });
        }

        #region Implementation of IProgressReport

        public void ReportProgress(string progress)
        {
            _reportProgress.Invoke(progress);
        }

        /// <summary>
        /// The state argument is ignored; only the text is forwarded.
        /// </summary>
        public void ReportProgress(string progress, ProgressReportState progressState)
        {
            _reportProgress.Invoke(progress);
        }

        public void ReportProgress(int percentage)
        {
            _reportProgress.Invoke(percentage.ToString());
        }

        public void ReportError(System.Exception ex)
        {
            _reportError.Invoke(ex);
        }

        public void ReportError(string errorMessage)
        {
            _reportError.Invoke(new System.Exception(errorMessage));
        }

        /// <summary>
        /// Additional information and validation errors are dropped.
        /// </summary>
        public void AddAdditionalInformation(string key, object value)
        {
            
        }

        public void ReportHeader(string headerText)
        {
            ReportProgress(headerText);
        }

        public void ReportValidationError(string errorMessage)
        {

        }
        #endregion
    }
}
