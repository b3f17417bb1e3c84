/*
 * Dialog model for choosing a year and a report format. The caller registers a callback with
 * Setup; Choose closes the dialog and then passes the chosen year and format to that callback,
 * while Cancel only closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Services.DAL.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Диалог выбора года и формата бухгалтерской отчетности перед запросом.
    /// </summary>
    internal class FinRequestParametersViewModel : WithCommandsViewModel, IFinRequestParametersViewModel
    {
        private Action<int, ReportFormatType> _chooseAction;
        private int _year;
        private ReportFormatType _formatType;
        private bool _canClose;

        public FinRequestParametersViewModel()
        {
            FormatTypes = Enum.GetValues(typeof(ReportFormatType)).Cast<ReportFormatType>().ToArray();
            // The year defaults to the one before the current year on the local clock, and
            // FormatType starts at the enum's default value.
            _year = DateTime.Now.Year - 1;

            _commands["Choose"] = new DelegateCommand(HandleChoose);
            _commands["Cancel"] = new DelegateCommand(() => CanCloseDialog = true);
        }

        /// <summary>
        /// Must be called before Choose for the choice to be passed on; a later call replaces the
        /// callback.
        /// </summary>
        public void Setup(Action<int, ReportFormatType> chooseAction)
        {
            _chooseAction = chooseAction;
        }

        public int Year
        {
            get { return _year; }
            set
            {
                _year = value;
                RaisePropertyChanged(() => Year);
            }
        }

        public IEnumerable<ReportFormatType> FormatTypes { get; private set; }

        public ReportFormatType FormatType
        {
            get { return _formatType; }
            set
            {
                _formatType = value;
                RaisePropertyChanged(() => FormatType);
            }
        }

        public bool CanCloseDialog
        {
            get { return _canClose; }
            set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        private void HandleChoose()
        {
            // CanCloseDialog is set before the callback runs, and without a callback Choose acts
            // like Cancel.
            CanCloseDialog = true;
            if (_chooseAction != null)
                _chooseAction(Year, FormatType);
        }
    }
}
