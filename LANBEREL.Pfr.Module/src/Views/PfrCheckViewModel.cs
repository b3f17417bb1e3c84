/*
 * Shows the outcome of three checks on a document (the Check, PFR and POPD parts of an
 * IPFRCheckable) in a dialog. A result arrives through ShowCheckResultEvent. OnShow stores it in
 * _Result and turns each part into a status text and a nullable pass flag, and each of these
 * raises a change notice for the view. Three commands open each part's log file from the stored
 * result. Close marks the dialog closable and disposes that result.
 */
namespace  LANBEREL.Pfr.Module.Views {
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using LANBEREL.Pfr.FormInfrastructure.Talmetra;
    using LANBEREL.Pfr.Module.Events;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;
    using System.Diagnostics;
    using LANBEREL.Utility.WPF;

    internal class PfrCheckViewModel: WithCommandsViewModel, IPfrCheckViewModel,
        INotifyCanCloseChanged {
        private string _StatusXml;
        /// <summary>
        /// These flags start as null and are set only when the matching check was run, so null
        /// means no verdict has been given yet.
        /// </summary>
        private bool? _checkPfr;
        private bool? _checkXml;
        private bool? _checkPoPd;
        private string _StatusPfr;
        private string _statusPoPd;
        protected bool _canClose;
        /// <summary>
        /// The last received result, which OnShow and all the commands share; it is null until the
        /// first event arrives.
        /// </summary>
        private IPFRCheckable _Result;
        private IEventAggregator _eventAggregator;
        #region Constructor

        /// <summary>
        /// The aggregator must be stored before SubscribeEvents is called, because that method
        /// reads it.
        /// </summary>
        public PfrCheckViewModel(IEventAggregator eventAggregator) {
            _eventAggregator = eventAggregator;
            SubscribeEvents();
            ConfigureCommands();
        }
        #endregion Constructor

        #region Private Methods

        /// <summary>
        /// Each command is registered under a string key in the inherited _commands table.
        /// </summary>
        private void ConfigureCommands() {
            _commands["XmlResult"] = new DelegateCommand(HandleXmlResult);
            _commands["PfrResult"] = new DelegateCommand(HandlePfrResult);
            _commands["POPDResult"] = new DelegateCommand(HandlePOPDResult);
            // Setting CanCloseDialog raises its change notice before the result is disposed; the
            // disposed object stays referenced in _Result.
            _commands["Close"] = new DelegateCommand(() =>
            {
                CanCloseDialog = true;
                if (_Result != null)
                    _Result.Dispose();
            });
        }
        private void SubscribeEvents() {
            _eventAggregator.GetEvent<ShowCheckResultEvent>().Subscribe(OnShow);
        }

        /// <summary>
        /// The three parts are handled alike. When a log path (or POPDResult) is null, only the
        /// status text changes. Otherwise the status shows the error and warning counts, and the
        /// flag is true only when the error count is zero. For example, 0 errors and 4 warnings
        /// give true, while 1 error and 0 warnings give false.
        /// </summary>
        private void OnShow(ShowCheckResultEvent obj) {
            _Result = obj.Result;
            if (_Result != null)
            {
                if (_Result.CheckLogPath != null)
                {
                    StatusXml = string.Format("Ошибок {0}, Предупреждений {1}", _Result.CheckErrorNumber, _Result.CheckWarningNumber);
                    if (_Result.CheckErrorNumber > 0)
                    {
                        ChechXml = false;
                    }
                    else
                    {
                        ChechXml = true;
                    }
                }
                else
                {
                    // The ChechXml flag is not touched here, so it keeps whatever value it had
                    // before.
                    StatusXml = string.Format("Проверка Не Проводилась");
                }

                if (_Result.PFRLogPath != null)
                {
                    StatusPfr = string.Format("Ошибок {0}, Предупреждений {1}", _Result.PFRErrorNumber, _Result.PFRWarningNumber);
                    if (_Result.PFRErrorNumber > 0)
                    {
                        CheckPfr = false;
                    }
                    else
                    {
                        CheckPfr = true;
                    }
                }
                else
                {
                    StatusPfr = string.Format("Проверка Не Проводилась");
                }

                if (_Result.POPDResult != null)
                {
                    StatusPoPd = string.Format("Ошибок {0}, Предупреждений {1}", _Result.POPDResult.ErrorsCount, _Result.POPDResult.WarningsCount);
                    if (_Result.POPDResult.ErrorsCount > 0)
                    {
                        CheckPoPd = false;
                    }
                    else
                    {
                        CheckPoPd = true;
                    }
                }
                else
                {
                   StatusPoPd = string.Format("Проверка Не Проводилась");
                }
            }
            else
                StatusPfr = StatusXml = StatusPoPd = string.Format("Проверка Не Проводилась");
        }
        #endregion Private Methods

        #region  IPfrCheckViewModel

        /// <summary>
        /// Every set raises the notice, even when the value is unchanged.
        /// </summary>
        public bool CanCloseDialog {
            get { return _canClose; }
            set {
                _canClose = value;
                RaisePropertyChanged(()=>CanCloseDialog);
            }
        }

        public string StatusPfr {
            get { return _StatusPfr; }
            set { _StatusPfr = value;
            RaisePropertyChanged(()=>StatusPfr);
            }
        }

        public string StatusPoPd {
            get { return _statusPoPd; }
            set { _statusPoPd = value;
            RaisePropertyChanged(()=>StatusPoPd);
            }
        }

        public bool? CheckPfr {
            get { return  _checkPfr; }
            set { _checkPfr = value; 
            RaisePropertyChanged(()=>CheckPfr);}
        }

        public bool? ChechXml {
            get { return _checkXml; }
            set { _checkXml = value; 
            RaisePropertyChanged(()=>ChechXml);}
        }

        public bool? CheckPoPd {
            get { return  _checkPoPd; }
            set { _checkPoPd = value;
            RaisePropertyChanged(()=>CheckPoPd);}
        }

        public string StatusXml {
            get { return _StatusXml; }
            set { _StatusXml = value; RaisePropertyChanged(()=>StatusXml);}
        }

        #endregion IPfrCheckViewModel

        #region Commands

        /// <summary>
        /// Does nothing unless a result with a PFR log path is held; that path goes to
        /// Process.Start as it is.
        /// </summary>
        private void HandlePfrResult() {
            if (_Result != null && _Result.PFRLogPath != null)
            {
                Process.Start(_Result.PFRLogPath);
            }
        }

        private void HandlePOPDResult() {
            // The checks run in this order so that a missing result or a missing POPDResult stops
            // the test before PathToProtocol is read.
            if (_Result != null && _Result.POPDResult != null && _Result.POPDResult.PathToProtocol!= null)
            {
                Process.Start(_Result.POPDResult.PathToProtocol);
            }
        }

        /// <summary>
        /// Does nothing unless a result with a Check log path is held; that path goes to
        /// Process.Start as it is.
        /// </summary>
        private void HandleXmlResult() {
            if (_Result != null && _Result.CheckLogPath != null)
            {
                Process.Start(_Result.CheckLogPath);
            }
        }

        #endregion Commands
    }
}
