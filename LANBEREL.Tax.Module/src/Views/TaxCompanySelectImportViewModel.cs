/*
 * Drives a dialog in which the user picks one TaxAbonentInfo from a list. Callers must first call
 * Configure with the candidates and a callback. Of the two commands registered in the constructor,
 * one passes the selected abonent to that callback and the other passes null. Both then set
 * CanCloseDialog and raise its change notification to signal that the dialog may close. KeepAlive
 * is always false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    internal sealed class TaxCompanySelectImportViewModel : WithCommandsViewModel, ITaxCompanySelectImportViewModel
    {
        #region Fields

        /// <summary>
        /// Set by Configure and invoked with ?., so a command fired before Configure only marks the
        /// dialog closable.
        /// </summary>
        private Action<TaxAbonentInfo> _closeAction;

        #endregion

        #region Properties
        public ObservableCollection<TaxAbonentInfo> Abonents { get; } = new ObservableCollection<TaxAbonentInfo>();

        public TaxAbonentInfo SelectedAbonent { get; set; }

        #endregion

        #region Constructors

        public TaxCompanySelectImportViewModel()
        {
            ConfigureCommands();
        }

        #endregion


        public bool KeepAlive => false;

        public bool CanCloseDialog { get; private set; }
        #region Public Methods

        public void Configure(IEnumerable<TaxAbonentInfo> abonents, Action<TaxAbonentInfo> closeAction)
        {
            _closeAction = closeAction;
            Abonents.AddRange(abonents);
            // The first abonent is preselected. With no abonents, SelectedAbonent stays null, and
            // SelectAbonent would then pass null just as Close does. SelectedAbonent has no
            // notifying setter, so the change is raised by hand.
            SelectedAbonent = Abonents.FirstOrDefault();
            RaisePropertyChanged(() => SelectedAbonent);
        }

        #endregion

        #region Private Methods

        private void ConfigureCommands()
        {
            Commands["SelectAbonentCommand"] = new DelegateCommand(SelectAbonent);
            Commands["CloseCommand"] = new DelegateCommand(Close);
        }

        private void SelectAbonent()
        {
            _closeAction?.Invoke(SelectedAbonent);
            CanCloseDialog = true;
            RaisePropertyChanged(() => CanCloseDialog);
        }

        private void Close()
        {
            _closeAction?.Invoke(null);
            CanCloseDialog = true;
            RaisePropertyChanged(() => CanCloseDialog);
        }

        #endregion
    }
}
