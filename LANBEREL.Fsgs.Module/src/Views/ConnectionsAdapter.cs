using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// A route of the reporting company offered for choice: the connection with its OKPO and department.
    /// </summary>
    public class ConnectionsAdapter : PropertyChangedObject
    {
        public ConnectionsAdapter(IConnection connection)
        {
            AdaptedItem = connection;
        }

        public IConnection AdaptedItem { get; private set; }

        public string Okpo
        {
            get { return AdaptedItem.Okpo; }
        }

        public IDepartment Department
        {
            get { return AdaptedItem.Department; }
        }
    }
}
