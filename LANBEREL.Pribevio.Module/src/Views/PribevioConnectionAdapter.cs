/*
 * Wraps one connection entity for an edit form. The reg number, email, disabled flag, registration
 * message and the two request flags read and write the entity directly and raise change notices,
 * while the check status lives only in the adapter. Reg number and email are compared with the
 * values captured at construction to tell whether the row changed. Validation messages are kept in
 * a separate errors store, reached by property expression or by name. Every write or clear of a
 * message raises the matching property, so a bound view re-reads it.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Wraps a fund connection for editing, tracks changes against the initial values and holds
    /// per-property validation messages.
    /// </summary>
    public class PribevioConnectionAdapter : PropertyChangedObject, IPribevioConnectionAdapter
    {
        /// <summary>
        /// Messages are kept apart from the entity, so clearing them never touches the connection's
        /// data.
        /// </summary>
        private readonly IViewModelErrorsInfo _errorInfo = new ViewModelErrorsInfo();
        /// <summary>
        /// Stays empty for a connection created blank; IsModified does not read it in that case.
        /// </summary>
        private readonly string _initialRegNumber = string.Empty;
        private readonly string _initialEmail = string.Empty;
        private CheckConnectionStatusEnum _connectionStatus;

        public PribevioConnectionAdapter(IConnection connection, bool isEmptyCreatedConnection)
        {
            // Set first, because the branch below reads the property.
            IsEmptyCreated = isEmptyCreatedConnection;
            if (!IsEmptyCreated)
            {
                _initialRegNumber = connection.RegNumber;
                _initialEmail = connection.Email;
            }
            AdaptedItem = connection;
        }

        public string ConectionRegNumber
        {
            get { return AdaptedItem.RegNumber; }
            set
            {
                AdaptedItem.RegNumber = value;
                RaisePropertyChanged(() => ConectionRegNumber);
            }
        }

        public string ConnectionEmail
        {
            get { return AdaptedItem.Email; }
            set
            {
                AdaptedItem.Email = value;
                RaisePropertyChanged(() => ConnectionEmail);
            }
        }

        public bool IsEmptyCreated { get; private set; }

        public bool IsModified
        {
            // A blank-created connection always counts as modified. Otherwise the values are
            // compared as strings: an initial reg number "A" changed to "B" gives true, and
            // changed back to "A" gives false again. The disabled flag, the message and the
            // request flags do not count.
            get { return IsEmptyCreated || ConectionRegNumber != _initialRegNumber || ConnectionEmail != _initialEmail; }
        }

        public IConnection AdaptedItem { get; private set; }

        public bool IsDisabled
        {
            get { return AdaptedItem.IsDisabled; }
            set
            {
                AdaptedItem.IsDisabled = value;
                RaisePropertyChanged(() => IsDisabled);
            }
        }

        /// <summary>
        /// The status is not written to the entity, so it is lost together with the adapter.
        /// </summary>
        public CheckConnectionStatusEnum ConnectionStatus
        {
            get { return _connectionStatus; }
            set
            {
                _connectionStatus = value;
                RaisePropertyChanged(() => ConnectionStatus);
            }
        }

        public string AdditionalRegistrationMessage
        {
            get { return AdaptedItem.AdditionalRegistrationMessage; }
            set
            {
                AdaptedItem.AdditionalRegistrationMessage = value;
                RaisePropertyChanged(() => AdditionalRegistrationMessage);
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

        public bool CanSedoRequest
        {
            get { return AdaptedItem.CanSedoRequest; }
            set
            {
                AdaptedItem.CanSedoRequest = value;
                RaisePropertyChanged(() => CanSedoRequest);
            }
        }

        public void ClearDataFor(Expression<System.Func<object>> propertyExpression)
        {
            _errorInfo.ClearDataFor(propertyExpression);
            // Raised after clearing so a binding re-reads the property together with its now empty
            // message.
            RaisePropertyChanged(propertyExpression);
        }

        public string this[Expression<System.Func<object>> propertyExpression]
        {
            get { return _errorInfo[propertyExpression]; }
            set
            {
                // Storing a message raises the property it belongs to, so bindings on that field
                // refresh.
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

        /// <summary>
        /// Drops all validation messages and raises the bound properties so the view re-reads them.
        /// </summary>
        public void Clear()
        {
            _errorInfo.Clear();
            RaisePropertyChanged(() => ConectionRegNumber);
            RaisePropertyChanged(() => ConnectionEmail);
            RaisePropertyChanged(() => ConnectionStatus);
        }

        public string Error
        {
            get { return _errorInfo.Error; }
        }
    }
}
