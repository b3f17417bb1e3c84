/*
 * View adapter over a connection entity. Its properties read from and write straight into the
 * entity and raise change notifications. Validation messages are kept in a separate errors holder.
 * The OKPO and department code present at construction are remembered so that IsModified can
 * detect edits. ConnectionStatusAdapter is an unrelated plain pair of registration number and
 * description.
 */
using System;
using System.Linq.Expressions;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Repository.Enums;


namespace LANBEREL.Fsgs.Module.Views
{
    class ConnectionAdapter : PropertyChangedObject, IConnectionAdapter
    {
        private IViewModelErrorsInfo _errorInfo;

        /// <summary>
        /// These stay empty for an empty-created connection, where IsModified is true regardless of
        /// their values.
        /// </summary>
        private string _initialOkpo = string.Empty;
        private string _initialDepCode = string.Empty;
        private bool _isReadOnly;

        public ConnectionAdapter(IConnection connection, bool isEmptyCreatedConnection)
        {
            IsEmptyCreated = isEmptyCreatedConnection;
            // For an empty-created connection the initial values are not taken from the entity at
            // all.
            if (!IsEmptyCreated)
            {
                _initialOkpo = connection.Okpo;
                // The null-conditional operator gives null when no department is set, so the
                // initial code is null rather than empty in that case.
                _initialDepCode = connection.Department?.RegNumber;
            }
            _errorInfo = new ViewModelErrorsInfo();
            AdaptedItem = connection;
        }

        public string ConectionOkpo
        {
            get { return AdaptedItem.Okpo; }
            set
            {
                AdaptedItem.Okpo = value;
                RaisePropertyChanged(() => ConectionOkpo);
            }
        }
        public IDepartment FsgsDepartment
        {
            get { return AdaptedItem.Department; }
            set
            {
                AdaptedItem.Department = value;
                RaisePropertyChanged(() => FsgsDepartment);
                // DepartmentCode is derived from the department, so it is announced as changed as
                // well.
                RaisePropertyChanged(() => DepartmentCode);
            }
        }


        public string Email
        {
            get { return AdaptedItem.Email; }
            set
            {
                AdaptedItem.Email = value;
                RaisePropertyChanged(() => Email);
            }
        }

        public string DepartmentCode
        {
            // Read from the current department on every access; it is not stored.
            get { return FsgsDepartment.With(c => c.RegNumber); }
        }
        public string DepartmentDivisionCode
        {
            // Null or blank text reads back as an empty string. The setter stores the value as
            // given, so whitespace can be stored yet shown as empty.
            get => (AdaptedItem.DepartmentDivisionCode.IsNotNullEmptyOrWhiteSpace()) ? AdaptedItem.DepartmentDivisionCode : string.Empty;
            set
            {
                AdaptedItem.DepartmentDivisionCode = value;
                RaisePropertyChanged(() => DepartmentDivisionCode);
            }
        }

        public bool IsEmptyCreated { get; private set; }

        public bool IsModified
        {
            // Only OKPO and the department code count as edits. For example, a connection loaded
            // with OKPO 123 and department 45 stays unmodified after Email or Comment change, but
            // becomes modified once OKPO is set to 124.
            get { return IsEmptyCreated || ConectionOkpo != _initialOkpo || DepartmentCode != _initialDepCode; }
        }



        public IConnection AdaptedItem { get; private set; }

        public bool IsMain
        {
            get { return AdaptedItem.IsMain; }
            set
            {
                AdaptedItem.IsMain = value;
                RaisePropertyChanged(() => IsMain);
            }

        }
        public string Comment
        {
            get { return AdaptedItem.Comment; }
            set
            {
                AdaptedItem.Comment = value;
                RaisePropertyChanged(() => Comment);
            }
        }
        public bool ConnectionRegistered
        {
            get { return AdaptedItem.ConnectionRegistered; }
            set
            {
                AdaptedItem.ConnectionRegistered = value;
                RaisePropertyChanged(() => ConnectionRegistered);
            }
        }
        /// <summary>
        /// Not stored in the entity, and setting it raises no notification.
        /// </summary>
        public CheckConnectionStatusEnum ConnectionStatus { get; set; }
        public string AdditionalRegistrationMessage
        {
            get { return AdaptedItem.AdditionalRegistrationMessage; }
            set { AdaptedItem.AdditionalRegistrationMessage = value; RaisePropertyChanged(() => AdditionalRegistrationMessage); }

        }

        /// <summary>
        /// Removes the message for one property, then raises a change notification so bindings
        /// query its error state again.
        /// </summary>
        public void ClearDataFor(Expression<Func<object>> propertyExpression)
        {
            _errorInfo.ClearDataFor(propertyExpression);
            RaisePropertyChanged(propertyExpression);
        }

        public string this[Expression<Func<object>> propertyExpression]
        {
            get { return _errorInfo[propertyExpression]; }
            set
            {
                // Raising the change after storing the message makes the bound control re-read its
                // validation state.
                _errorInfo[propertyExpression] = value;
                RaisePropertyChanged(propertyExpression);
            }
        }
        public string this[string columnName]
        {
            get { return _errorInfo[columnName]; }
            set
            {
                _errorInfo[columnName] = value;
                RaisePropertyChanged(columnName);
            }
        }

        public void Clear()
        {
            // Only these five properties are re-announced; IsMain, Comment and the registration
            // fields are not.
            _errorInfo.Clear();
            RaisePropertyChanged(() => ConectionOkpo);
            RaisePropertyChanged(() => FsgsDepartment);
            RaisePropertyChanged(() => Email);
            RaisePropertyChanged(() => DepartmentCode);
            RaisePropertyChanged(() => DepartmentDivisionCode);
        }

        public string Error
        {
            get { return _errorInfo.Error; }
        }
    }
    /// <summary>
    /// A plain holder of two strings, with no link to ConnectionAdapter in this file.
    /// </summary>
    public class ConnectionStatusAdapter
    {
        public string RegNumber
        {
            get;
            set;
        }
        public string Description
        {
            get;
            set;
        }
    }
}
