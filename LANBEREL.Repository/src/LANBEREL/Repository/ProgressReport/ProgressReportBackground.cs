/*
 * Implements IProgressReport by discarding every report. Each member is empty except ReportHeader,
 * which forwards to ReportProgress(string); that method is itself empty, so no call has any
 * effect.
 */
using System;
using LANBEREL.Repository.ProgressReport.Enums;

namespace LANBEREL.Repository.ProgressReport
{
    public class ProgressReportBackground : IProgressReport
    {
        public void ReportProgress(int percentage)
        {
        }

        public void ReportProgress(string report)
        { 
        }

        public void ReportProgress(string progress, ProgressReportState progressState)
        {
        }

        public void ReportError(Exception ex)
        {
        }

        public void ReportError(string errorMessage)
        {
        }

        public void AddAdditionalInformation(string key, object value)
        {
        }

        public void ReportHeader(string headerText)
        {
            // Forwarding keeps headers on the same path as progress text, matching
            // CustomProgressReport.
            ReportProgress(headerText);
        }

        public void ReportValidationError(string errorMessage)
        {

        }
    }
}
