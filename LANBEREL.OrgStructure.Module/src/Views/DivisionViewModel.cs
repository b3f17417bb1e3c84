/*
 * Edit view model for a single division, bound through IDivisionViewModel. The property setters
 * write straight into the wrapped IDivision, so edits reach the entity immediately. The Save
 * command runs Enterprise Library validation on the entity and maps the first message for each
 * failing field onto the matching view-model property for IDataErrorInfo. Only when no errors
 * remain does it call the supplied save action and set CanCloseDialog.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.OrgStructure.DAL;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.UoW;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.OrgStructure.Module.Views
{
    internal class DivisionViewModel : WithCommandsViewModel, IDivisionViewModel
    {
        #region Fields

        protected IDivision _division;

        /// <summary>
        /// This is called with the edited division only after validation succeeds; what saving
        /// means is left to the code that supplies it.
        /// </summary>
        protected Action<IDivision> _saveAction;

        /// <summary>
        /// Setting this to true raises a change notification that tells observers the dialog may
        /// close.
        /// </summary>
        protected bool _canCloseDialog;

        protected IViewModelErrorsInfo _errorsInfo;

        protected IOrgStructureDalFacade _dalFacade;

        protected IOrgStructureUoWService _uowService;

        #endregion

        #region Constructors

        public DivisionViewModel(IDivision division, IOrgStructureDalFacade dalFacade, IOrgStructureUoWService uowService, Action<IDivision> saveAction)
        {
            _division = division;
            _saveAction = saveAction;
            _errorsInfo = new ViewModelErrorsInfo();
            _dalFacade = dalFacade;
            _uowService = uowService;
            // This registers the Save and Cancel commands in the _commands dictionary inherited
            // from WithCommandsViewModel.
            ConfigureCommands();
        }

        #endregion

        #region Interfaces implemetation

        #region IRegionMemberLifetime Members

        /// <summary>
        /// Returning false tells Prism not to keep this view model alive once its view is
        /// deactivated in a region.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        #endregion

        #region INotifyCanCloseChanged Members

        public bool CanCloseDialog
        {
            get
            {
                return _canCloseDialog;
            }
            protected set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog );
            }
        }

        #endregion

        #region IDivisionViewModel Members

        public string Name
        {
            get { return _division.DivisionTitle; }
            set { 
                _division.DivisionTitle = value;
                // The Name error is cleared as soon as the user edits the title, so the old
                // message disappears. The other fields keep their errors until the next
                // validation.
                _errorsInfo.ClearDataFor(() => Name);
                RaisePropertyChanged(() => Name);
            }
        }

        public string HeadName
        {
            get { return _division.Manager; }
            set { _division.Manager = value;
                RaisePropertyChanged(() => HeadName); 
            }
        }

        public string PhoneNumber
        {
            get { return _division.PhoneNumber; }
            set { _division.PhoneNumber = value; 
                RaisePropertyChanged(() => PhoneNumber); 
            }
        }

        public string Email
        {
            get { return _division.Email; }
            set { _division.Email = value;
                RaisePropertyChanged(() => Email); 
            }
        }

        #endregion

        #region IVerifiableObject Members

        #region IDataErrorInfo Members

        /// <summary>
        /// These members are implemented explicitly, so WPF binding reaches them through
        /// IDataErrorInfo and not through the class's public surface.
        /// </summary>
        string System.ComponentModel.IDataErrorInfo.Error
        {
            get { return _errorsInfo.Error; }
        }

        string System.ComponentModel.IDataErrorInfo.this[string columnName]
        {
            get { return _errorsInfo[columnName]; }
        }

        #endregion

        #endregion

        #endregion

        #region Private Methods

        protected void ConfigureCommands()
        {
            //Команда для кнопки сохранения данных
            _commands["Save"] = new DelegateCommand(() => 
            {

                // If validation fails, the dialog stays open and the collected errors are shown
                // through the bound properties.
                if (Validate())
                {
                    _saveAction(_division);
                    CanCloseDialog = true;
                }
            });

            //Команда для кнопки отмены действия
            _commands["Cancel"] = new DelegateCommand(() =>
            {
               // Cancel only allows the dialog to close. It does not undo edits, because the
               // setters have already written them into _division.
               CanCloseDialog = true;
            });
        }

        protected bool Validate()
        {
            //Здесь осуществляется валидация данных отдела
            _errorsInfo.Clear();
            // Errors from a previous Save are cleared first, so only failures from this run
            // remain.
            var _results = Microsoft.Practices.EnterpriseLibrary.Validation.Validation.Validate(_division);

            var _divisionTitleResult = _results.GetValidationResultsFor(() => _division.DivisionTitle);
            var _divisionEmailResult = _results.GetValidationResultsFor(() => _division.Email);
            var _divisionManagerResult = _results.GetValidationResultsFor(() => _division.Manager);
            var _divisionPhoneResult = _results.GetValidationResultsFor(() => _division.PhoneNumber);

            // Only the first message for each field is shown; any further results for the same
            // field are dropped.
            if (_divisionTitleResult.Any())
                _errorsInfo[() => Name] = _divisionTitleResult.FirstOrDefault().Message;

            if (_divisionEmailResult.Any())
                _errorsInfo[() => Email] = _divisionEmailResult.FirstOrDefault().Message;

            if (_divisionManagerResult.Any())
                _errorsInfo[() => HeadName] = _divisionManagerResult.FirstOrDefault().Message;

            if (_divisionPhoneResult.Any())
                _errorsInfo[() => PhoneNumber] = _divisionPhoneResult.FirstOrDefault().Message;

            // An empty property name notifies listeners that all properties changed, so bindings
            // query the error indexer again for every field.
            RaisePropertyChanged("");
            // Success means the combined error text is empty after mapping all four fields.
            return string.IsNullOrEmpty(_errorsInfo.Error);
        }

        #endregion
    }
}
