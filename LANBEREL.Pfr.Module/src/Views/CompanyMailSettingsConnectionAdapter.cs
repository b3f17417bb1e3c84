/*
 * Wraps a connection for a mail-settings view: the registration number is read-only, while
 * CanExchangeMail writes straight through to the wrapped connection and raises a change
 * notification. GetAdaptedItem hands back that same wrapped instance.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.MVVM;
 using System.Linq.Expressions;

namespace LANBEREL.Pfr.Module.Views
{
    public class CompanyMailSettingsConnectionAdapter : BaseViewModel
    {
        private IConnection _connection;

        public CompanyMailSettingsConnectionAdapter(IConnection connection)
        {
            _connection = connection;
        }

        public string RegistrationNumber
        {
            get
            {
                return _connection.RegistrationNumber;
            }
        }

        public bool CanExchangeMail
        {
            get
            {
                return _connection.CanExchangeMail;
            }
            set
            {
                _connection.CanExchangeMail = value; 
                // The notification is raised on every set, even when the value did not change.
                RaisePropertyChanged(() => CanExchangeMail);
            }
        }

        public IConnection GetAdaptedItem()
        {
            return _connection;
        }
    }
}
