/*
 * Edits a contractor's contact person: name, post, email, note and phone numbers.
 * ConfigureViewModel supplies the representative, the errors store and the save callback. It must
 * run before the view reads any property, since every getter reads _representative and the indexer
 * reads _errorsInfo. Setters write straight into the supplied representative and clear that
 * property's error, so Cancel only closes and does not undo edits. Save runs IsValid, which
 * rebuilds the error messages; on success it passes the same representative object to the callback
 * and sets CanCloseDialog.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Модель представления контактного лица
    /// </summary>
    internal class ContractorRepresentativeViewModel : WithCommandsViewModel, IContractorRepresentativeViewModel
    {
        protected bool                         _canCloseDialog;
        protected IRepresentative              _representative;
        protected Action<IRepresentative>      _saveAction;
        protected IRegionManager               _regionManager;
        protected IHostContentFactory          _hostFactory;
        protected IViewModelErrorsInfo         _errorsInfo;
        private IContractorViewsPartFactory    _partsFactory;

        /// <summary>
        /// ctor
        /// </summary>
        public ContractorRepresentativeViewModel(
                        IRegionManager regionManager,
                        IHostContentFactory hostFactory,
                        IContractorViewsPartFactory partsFactory)
        {
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _partsFactory = partsFactory;
            PhonesDialogRequest = new CanCloseUserDialogRequestt();

            ConfigureCommands();
        }

        #region IDataErrorInfo Members

        public string Error
        {
            get { return _errorsInfo.Error; }
        }

        public string this[string columnName]
        {
            get
            {
                if (_errorsInfo == null)
                    return string.Empty;

                return _errorsInfo[columnName];
            }
        }

        #endregion

        #region IContractorRepresentativeViewModel members

        public bool KeepAlive
        {
            get { return false; }
        }

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
 
            protected set
            {
                _canCloseDialog = value;

                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        /// <summary>
        /// Joins last name, first name and patronymic with single spaces, skipping empty parts.
        /// TrimStart drops the leading space left when the last name is empty: LastName "",
        /// FirstName "B" and Patronymic "C" give "B C".
        /// </summary>
        public string Fio
        {
            get
            {
                return (_representative.LastName + (string.IsNullOrEmpty(_representative.FirstName) ? "" : string.Format(" {0}", _representative.FirstName)) +
                        (string.IsNullOrEmpty(_representative.Patronymic) ? "" : string.Format(" {0}", _representative.Patronymic))).TrimStart();
            }

            set
            {
                // Splits on single spaces. The first word becomes the last name, the second the
                // first name, and everything after the second space the patronymic, so "A B C D"
                // gives "A", "B" and "C D" (Substring from 1 + 1 + 2 = 4). With one or two words,
                // the missing parts are set to empty strings.
                var fios = value.Split(' ');
                _representative.LastName = fios.Length > 0 ? fios[0] : "";
                _representative.FirstName = fios.Length > 1 ? fios[1] : "";
                _representative.Patronymic = fios.Length > 2 ? value.Substring(_representative.LastName.Length + _representative.FirstName.Length + 2) : "";

                _errorsInfo.ClearDataFor(() => Fio);

                RaisePropertyChanged(() => Fio);
            }
        }

        public string Post
        {
            get { return _representative.Post; }

            set
            {
                _representative.Post = value;
                _errorsInfo.ClearDataFor(() => Post);

                RaisePropertyChanged(() => Post);
            }
        }

        public string Email
        {
            get { return _representative.Email; }

            set
            {
                _representative.Email = value;
                _errorsInfo.ClearDataFor(() => Email);

                RaisePropertyChanged(() => Email);
            }
        }

        /// <summary>
        /// Exposed as Comment but stored in the representative's Note, which is why IsValid maps
        /// Note validation results to the Comment key.
        /// </summary>
        public string Comment
        {
            get { return _representative.Note; }

            set
            {
                _representative.Note = value;
                _errorsInfo.ClearDataFor(() => Comment);

                RaisePropertyChanged(() => Comment);
            }
        }

        public IEnumerable<IPhoneNumberWithNote> Phones
        {
            get { return _representative.PhoneNumbers; }

            // Each assignment copies the sequence into a new List for the representative's
            // PhoneNumbers before raising the change.
            private set
            {
                _representative.PhoneNumbers = new List<IPhoneNumberWithNote>(value);
                RaisePropertyChanged(() => Phones);
            }
        }

        #endregion

        public CanCloseUserDialogRequestt PhonesDialogRequest { get; protected set; }


        public void ConfigureViewModel(IRepresentative representative,
                                       IViewModelErrorsInfo errorsInfo,                                       
                                       Action<IRepresentative> saveAction)
        {
            _representative = representative;
            _saveAction = saveAction;
            _errorsInfo = errorsInfo;

            // An empty property name is the INotifyPropertyChanged signal that all properties
            // changed, so the view re-reads every value after a new representative is supplied.
            RaisePropertyChanged(String.Empty);
        }

        private void ConfigureCommands()
        {
            _commands["Save"] = new DelegateCommand(() =>
                                                        {
                                                            // Closes only when validation passes. On failure the
                                                            // messages set by IsValid stay shown and the dialog
                                                            // stays open.
                                                            if(IsValid())
                                                            {
                                                                _saveAction(_representative);
                                                                CanCloseDialog = true;
                                                            }
                                                        });

            // Cancel skips validation and the callback; edits already written into the
            // representative remain.
            _commands["Cancel"] = new DelegateCommand(() =>
                                                          {
                                                              CanCloseDialog = true;
                                                          });

            _commands["RemovePhone"] = new DelegateCommand<IPhoneNumberWithNote>(RemovePhone);
            _commands["EditPhones"] = new DelegateCommand(EditPhones);
        }

        private void EditPhones()
        {
            // The phones view gets the current phone list and the same errors store. Its callback
            // replaces the representative's list with a copy of the edited phones and refreshes
            // Phones.
            var view = _partsFactory.GetConfiguredPhonesView(_representative.PhoneNumbers, _errorsInfo,
                ((phones) =>
                    {
                        _representative.PhoneNumbers = phones.ToList();
                        RaisePropertyChanged(()=>Phones);
                    }));
            
            var host = _hostFactory.CreateHost();
            PhonesDialogRequest.Raise(host);
            _regionManager.AddToRegion(host.RegionName, view);    
        }

        private void RemovePhone(IPhoneNumberWithNote phone)
        {
            // Removes the phone from the representative's own list, then reassigns through the
            // Phones setter so the list is copied and a change is raised.
            _representative.PhoneNumbers.Remove(phone);
            Phones = _representative.PhoneNumbers;
        }

        private bool IsValid()
        {
            // Clearing first means messages from an earlier attempt do not linger when a property
            // is now valid.
            _errorsInfo.Clear();

            // Validates the representative entity with its own rules. The results are then matched
            // per entity member and stored under the view model's property names.
            var validationResults = Validation.Validate(_representative);
            var isValid = validationResults.IsValid;
            var postValidationResults = validationResults.GetValidationResultsFor(()=>_representative.Post);
            var emailValidationResults = validationResults.GetValidationResultsFor(()=>_representative.Email);
            var noteValidationResults = validationResults.GetValidationResultsFor(() => _representative.Note);

            _errorsInfo[() => Post] =
                postValidationResults.Any() ? postValidationResults.First().Message : string.Empty;

            _errorsInfo[() => Email] =
                emailValidationResults.Any() ? emailValidationResults.First().Message : string.Empty;

            _errorsInfo[() => Comment] =
                noteValidationResults.Any() ? noteValidationResults.First().Message : string.Empty;

            // The name rule is checked here rather than by the entity validator. Both last and
            // first name must be non-empty, and a failure forces the result to false even when the
            // entity validator passed. Fio's change is raised only in this branch.
            if (string.IsNullOrEmpty(_representative.LastName) || string.IsNullOrEmpty(_representative.FirstName))
            {
                _errorsInfo[() => Fio] = "Необходимо указать имя и фамилию";
                RaisePropertyChanged(()=> Fio);
                isValid = false;
            }
            
            // Raised unconditionally so bindings re-read the indexer, which shows new messages or
            // clears old ones.
            RaisePropertyChanged(() => Post);
            RaisePropertyChanged(() => Email);
            RaisePropertyChanged(() => Comment);

            return isValid;
        }
    }
}
