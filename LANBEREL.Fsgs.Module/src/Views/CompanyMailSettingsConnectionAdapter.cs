/*
 * Wraps a connection so a view can bind to its code and mail-exchange flag. GetAdaptedItem returns
 * the same wrapped object.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Utility.MVVM;
using System.Linq.Expressions;


namespace LANBEREL.Fsgs.Module.Views
{
    public class CompanyMailSettingsConnectionAdapter : BaseViewModel
    {
        private IConnection _connection;
        public CompanyMailSettingsConnectionAdapter(IConnection connection)
        {
            _connection = connection;
        }

        public string Okpo { get { return _connection.Okpo; } }

        public bool CanExchangeMail
        {
            get { return _connection.CanExchangeMail; }
            set
            {
                // The flag is written straight onto the wrapped connection, so the connection
                // itself holds the change.
                _connection.CanExchangeMail = value;
                RaisePropertyChanged(() => CanExchangeMail);
            }
        }
        public IConnection GetAdaptedItem()
        {
            return _connection;
        }
    }
}
