using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// List of persons (full name and SNILS) of a FIO and SNILS reconciliation request, with
    /// adding, removing and checking of the entries.
    /// </summary>
    public class CoordinationFIOandSNILSViewModel : WithCommandsViewModel, ICoordinationFIOandSNILSViewModel
    {
        public CoordinationFIOandSNILSViewModel(IEventAggregator eventAggregator)
        {
            eventAggregator.GetEvent<PfrRequestSelectedConnectionChangedEvent>().Subscribe(OnConnectionChanged);
            ErrorDialog = new UserDialogRequest();
            DialogRequest = new CanCloseUserDialogRequestt();
            Exceptions = new List<Exception>();
            FioAndSnilsList = new ObservableCollection<IFioAndSnils>();
            _commands["AddCommand"] = new DelegateCommand(() => FioAndSnilsList.Add(new FioAndSnils()));
            _commands["DeleteCommand"] = new DelegateCommand<IFioAndSnils>(item => FioAndSnilsList.Remove(item));
            _commands["CheckCommand"] = new DelegateCommand(() => Validate());
        }

        /// <summary>
        /// The connection chosen on the request screen, which the request is made for.
        /// </summary>
        public IConnection Connection { get; private set; }

        public UserDialogRequest ErrorDialog { get; set; }

        public CanCloseUserDialogRequestt DialogRequest { get; set; }

        public IList<Exception> Exceptions { get; set; }

        public ObservableCollection<IFioAndSnils> FioAndSnilsList { get; set; }

        public bool KeepAlive { get { return true; } }

        /// <summary>
        /// Checks every entry by the rules of IFioAndSnils; each failure is shown at its field.
        /// An empty list fails too.
        /// </summary>
        public bool Validate()
        {
            if (FioAndSnilsList.Count == 0)
            {
                ErrorDialog.Raise("Список для сверки пуст.");
                return false;
            }
            var isValid = true;
            foreach (var item in FioAndSnilsList)
            {
                item.Errorinfo.Clear();
                var results = Validation.Validate<IFioAndSnils>(item);
                foreach (var result in results)
                {
                    item.Errorinfo[result.Key] = result.Message;
                }
                item.RaiseChanged();
                isValid &= results.IsValid;
            }
            return isValid;
        }

        private void OnConnectionChanged(IConnection connection)
        {
            Connection = connection;
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }
    }
}
