/*
 * Describes a view model for composing a SQL connection string: server and database lists, each
 * with a loading flag, an editable server name, the authentication type and the resulting
 * connection string.
 */
using System.Collections.Generic;

namespace LANBEREL.Admin.Module.Views
{
    using Utility.MVVM;

    using Enums;

    public interface ISqlConnectionStringViewModel : IViewModel
    {
        IEnumerable<string> Servers { get; }

        string EnteredServerName { get; set; }

        IEnumerable<string> Databases { get; }

        bool IsServersLoading { get; }

        bool IsDatabasesLoading { get; }

        AuthenticationType AuthenticationType { get; }

        SqlConnectionString ConnectionString { get; }
    }
}
