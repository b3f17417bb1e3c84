/*
 * Holds one request row: the connection picked from the supplied list, the sheet number and the
 * SNILS, each raising a change notice when set. Validation messages live in an errors store that
 * the owner writes through Errorinfo; the row itself only reads them by column name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Pribevio.Module.Views.PribevioDisabilitySheets
{
    /// <summary>
    /// One row of the sick-leave sheet request: the connection, the sheet number and the worker's
    /// SNILS, with per-field validation messages.
    /// </summary>
    public class RequestDisabiltySheetAdapter : PropertyChangedObject, IRequestDisabiltySheetAdapter
    {
        private readonly IViewModelErrorsInfo _errorInfo = new ViewModelErrorsInfo();
        private ConnectionAdapter _selectedConnection;
        private string _number;
        private string _snils;

        /// <summary>
        /// Choices for SelectedConnection; the setter does not check that the chosen item is in
        /// this list.
        /// </summary>
        public List<ConnectionAdapter> Connections { get; set; }

        public ConnectionAdapter SelectedConnection
        {
            get { return _selectedConnection; }
            set
            {
                _selectedConnection = value;
                RaisePropertyChanged(() => SelectedConnection);
            }
        }

        public string Number
        {
            get { return _number; }
            set
            {
                _number = value;
                RaisePropertyChanged(() => Number);
            }
        }

        public string Snils
        {
            get { return _snils; }
            set
            {
                _snils = value;
                RaisePropertyChanged(() => Snils);
            }
        }

        /// <summary>
        /// Writing messages here raises nothing, so RaiseChanged has to follow for the view to show
        /// them.
        /// </summary>
        public IViewModelErrorsInfo Errorinfo
        {
            get { return _errorInfo; }
        }

        /// <summary>
        /// Raises every field again so the view re-reads values and error texts.
        /// </summary>
        public void RaiseChanged()
        {
            RaisePropertyChanged(() => SelectedConnection);
            RaisePropertyChanged(() => Number);
            RaisePropertyChanged(() => Snils);
        }

        public string this[string columnName]
        {
            // Read-only: messages cannot be set through the row's indexer.
            get { return _errorInfo[columnName]; }
        }

        public string Error
        {
            get { return _errorInfo.Error; }
        }
    }
}
