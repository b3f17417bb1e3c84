/*
 * Holds the observable load state of one named module and also serves as its progress sink. State
 * and Exception are set from outside. Progress reports, header reports and error messages all
 * overwrite the single ProgressText value, so only the latest message is kept. Each change to
 * these three properties raises PropertyChanged with the property's name, so a bound view can
 * follow the load.
 */
using System;
using System.ComponentModel;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Repository.ProgressReport.Enums;

namespace LANBEREL.Infrastructure.Interface.Modules
{
    /// <summary>
    /// Load state of one module of the catalog: its state, the text of its current loading step,
    /// the failure and the action to run once every module has loaded.
    /// </summary>
    public class ModuleLoadInfo : IModuleLoadInfo
    {
        /// <summary>
        /// A new module starts as Ready until State is assigned.
        /// </summary>
        private ModuleState _state = ModuleState.Ready;
        private string _progressText;
        private Exception _exception;

        public ModuleLoadInfo(string name)
        {
            Name = name;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; private set; }

        public ModuleState State
        {
            get { return _state; }
            set { _state = value; OnPropertyChanged("State"); }
        }

        public string ProgressText
        {
            get { return _progressText; }
            private set { _progressText = value; OnPropertyChanged("ProgressText"); }
        }

        public Action AfterLoadAction { get; set; }

        public Exception Exception
        {
            get { return _exception; }
            set { _exception = value; OnPropertyChanged("Exception"); }
        }

        public void ReportProgress(string progress)
        {
            ProgressText = progress;
        }

        /// <summary>
        /// The progress state is discarded; only the text is stored.
        /// </summary>
        public void ReportProgress(string progress, ProgressReportState progressState)
        {
            ProgressText = progress;
        }

        /// <summary>
        /// Percentages are ignored, so neither ProgressText nor any event changes.
        /// </summary>
        public void ReportProgress(int percentage)
        {
        }

        public void ReportError(Exception ex)
        {
            Exception = ex;
        }

        /// <summary>
        /// Error and validation messages share ProgressText with progress text, so any later report
        /// replaces them.
        /// </summary>
        public void ReportError(string errorMessage)
        {
            ProgressText = errorMessage;
        }

        public void ReportValidationError(string errorMessage)
        {
            ProgressText = errorMessage;
        }

        public void AddAdditionalInformation(string key, object value)
        {
        }

        public void ReportHeader(string headerText)
        {
            ProgressText = headerText;
        }

        /// <summary>
        /// The handler is copied to a local before the null check, so a subscriber removed on
        /// another thread between check and call cannot cause a null invocation.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
