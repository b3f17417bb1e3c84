/*
 * Wraps a connection for editing in a view. Most properties read and write straight through to
 * AdaptedItem and raise change notifications; replacing a department also notifies its derived
 * code. Validation messages live in a separate ViewModelErrorsInfo, reached through two indexers
 * and Error, and setting or clearing a message re-notifies that property so bound controls
 * refresh. The registration number and main department code captured at construction let
 * IsModified tell whether the user changed the connection. An adapter made for an empty-created
 * connection always counts as modified.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions; 
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Common; 

namespace LANBEREL.Pfr.Module.Views
{
    public class ConnectionAdapter : PropertyChangedObject, IConnectionAdapter
    {
        private IViewModelErrorsInfo _errorInfo;
        /// <summary>
        /// Baseline values for IsModified. They stay empty for an empty-created connection, because
        /// IsModified then returns true without comparing them.
        /// </summary>
        private string _initialRegNumber = string.Empty;

        private string _initialDepCode = string.Empty;

        #region IConnectionAdapter Members
        public ConnectionAdapter(IConnection connection, bool isEmptyCreatedConnection)
        {
            _errorInfo = new ViewModelErrorsInfo();
            IsEmptyCreated = isEmptyCreatedConnection;
            if (!IsEmptyCreated)
            {
                _initialRegNumber = connection.RegistrationNumber;
                // The null-conditional read stores null as the baseline when the connection has no
                // main department.
                _initialDepCode = connection.MainPfrDepartment?.RegistrationNumber;
            }

            AdaptedItem = connection;
        }

        public string ConectionRegNumber
        {
            get
            {
                return AdaptedItem.RegistrationNumber;
            }
            set
            {
                AdaptedItem.RegistrationNumber = value;
                RaisePropertyChanged(() => ConectionRegNumber);
            }
        }

        public IPFRDepartment PfrDepartment
        {
            get
            {
                return AdaptedItem.MainPfrDepartment;
            }
            set
            {
                AdaptedItem.MainPfrDepartment = value;
                RaisePropertyChanged(() => PfrDepartment);
                // DepartmentCode is computed from PfrDepartment and has no setter, so its
                // notification has to be raised here for bound controls to re-read it.
                RaisePropertyChanged(() => DepartmentCode);
            }
        }

        public IPFRDepartment AdditionalPfrDepartment
        {
            get
            {
                return AdaptedItem.AdditionalPfrDepartment;
            }
            set
            {
                AdaptedItem.AdditionalPfrDepartment = value;
                RaisePropertyChanged(() => AdditionalPfrDepartment);
                // AdditionalDepartmentCode is derived from this department, so it is re-notified
                // together with it.
                RaisePropertyChanged(() => AdditionalDepartmentCode);
            }
        }

        public string Email
        {
            get
            {
                // A null email reads as an empty string. The setter stores whatever it is given,
                // null included.
                return AdaptedItem.Email ?? string.Empty;
            }
            set
            {
                AdaptedItem.Email = value;
                RaisePropertyChanged(() => Email);
            }
        }

        /// <summary>
        /// Код территориального органа ПФР, используемого для учета ЗЛ.
        /// </summary>
        public string DepartmentCode => PfrDepartment.With(c => c.RegistrationNumber);

        /// <summary>
        /// Код территориального органа ПФР, использующегося Компанией-Разработчиком для функционирования маршрута обмена электоронными документами.
        /// </summary>
        public string AdditionalDepartmentCode => AdditionalPfrDepartment.With(c => c.RegistrationNumber); 

        public bool IsEmptyCreated { get; private set; }

        /// <summary>
        /// Only current values are compared with the baseline. For example, an adapter built for
        /// number X reports modified after the number is set to Y, and unmodified again once it is
        /// set back to X.
        /// </summary>
        public bool IsModified
        {
            get
            {
                // Note that DepartmentCode and the initial value both read the department's
                // RegistrationNumber.
                return IsEmptyCreated ||
                    ((ConectionRegNumber != _initialRegNumber) ||
                     (DepartmentCode != _initialDepCode));
            }
        }

        public IConnection AdaptedItem { get; private set; } 

        /// <summary>
        /// Removes the stored validation message for the property, then raises its change
        /// notification so the binding re-reads the error.
        /// </summary>
        public void ClearDataFor(Expression<System.Func<object>> propertyExpression)
        {
            _errorInfo.ClearDataFor(propertyExpression);
            RaisePropertyChanged(propertyExpression);
        }

        public string this[Expression<System.Func<object>> propertyExpression]
        {
            get { return _errorInfo[propertyExpression]; }

            set
            {
                _errorInfo[propertyExpression] = value;
                RaisePropertyChanged(propertyExpression);
            }
        }

        /// <summary>
        /// String-keyed form of the error indexer, looked up by property name; a set also notifies
        /// that property by name.
        /// </summary>
        public string this[string columnName]
        {
            get { return _errorInfo[columnName]; }

            set
            {
                _errorInfo[columnName] = value;
                RaisePropertyChanged(columnName);
            }
        }
        #endregion

        /// <summary>
        /// Drops every validation message and re-notifies the main displayed properties so their
        /// error display refreshes.
        /// </summary>
        public void Clear()
        {
            _errorInfo.Clear();
            RaisePropertyChanged(() => ConectionRegNumber);
            RaisePropertyChanged(() => PfrDepartment);
            RaisePropertyChanged(() => Email);
            RaisePropertyChanged(() => DepartmentCode);
            RaisePropertyChanged(() => ConnectionStatus);
        }

        #region IDataErrorInfo Members

        public string Error
        {
            get { return _errorInfo.Error; }
        }
        #endregion

        /// <summary>
        /// Plain auto-property with no notification of its own: a new value reaches bindings only
        /// when Clear raises ConnectionStatus.
        /// </summary>
        public CheckConnectionStatusEnum ConnectionStatus { get; set; }

        public string AdditionalRegistrationMessage
        {
            get
            {
                return AdaptedItem.AdditionalRegistrationMessage;
            }
            set
            {
                AdaptedItem.AdditionalRegistrationMessage = value;
                RaisePropertyChanged(() => AdditionalRegistrationMessage);
            }
        }

        public bool ConnectionRegistered
        {
            get
            {
                return AdaptedItem.ConnectionRegistered;
            }
            set
            {
                AdaptedItem.ConnectionRegistered = value;
                RaisePropertyChanged(() => ConnectionRegistered);
            }
        }
    }

    /// <summary>
    /// Plain holder pairing a registration number with a description; it has no notification or
    /// behaviour.
    /// </summary>
    public class ConnectionStatusAdapter
    {
        public string RegNumber { get; set; }
        public string Description { get; set; }
    }
}
