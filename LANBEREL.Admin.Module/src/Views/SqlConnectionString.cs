/*
 * Bindable wrapper around SqlConnectionStringBuilder: each property reads and writes a builder
 * keyword, and ToString gives back the assembled string. The builder is the only state, so the
 * properties and the string never drift apart. Setters raise change notifications, and the ones
 * that feed IsValid (server, database, user name, Windows authentication) also notify IsValid so
 * bound controls re-check it.
 */
using System.Data.SqlClient;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Admin.Module.Views
{
  /// <summary>
  /// Строка подключения к SQL Server, собираемая из отдельных параметров.
  /// </summary>
  public class SqlConnectionString : BaseViewModel, ISqlConnectionString
  {
    private readonly SqlConnectionStringBuilder _builder;

    public SqlConnectionString()
      : this(string.Empty)
    {
    }

    /// <summary>
    /// Разбирает готовую строку подключения.
    /// </summary>
    public SqlConnectionString(string connectionString)
    {
      // Null is treated as empty; the builder throws ArgumentException on a malformed string or an
      // unknown keyword.
      _builder = new SqlConnectionStringBuilder(connectionString ?? string.Empty);
    }

    public string Server
    {
      get { return _builder.DataSource; }
      set
      {
        // Null becomes empty because the builder's string setters reject null.
        _builder.DataSource = value ?? string.Empty;
        RaisePropertyChanged(() => Server);
        RaisePropertyChanged(() => IsValid);
      }
    }

    public string Database
    {
      get { return _builder.InitialCatalog; }
      set
      {
        _builder.InitialCatalog = value ?? string.Empty;
        RaisePropertyChanged(() => Database);
        RaisePropertyChanged(() => IsValid);
      }
    }

    public string UserName
    {
      get { return _builder.UserID; }
      set
      {
        _builder.UserID = value ?? string.Empty;
        RaisePropertyChanged(() => UserName);
        RaisePropertyChanged(() => IsValid);
      }
    }

    public bool Pooling
    {
      get { return _builder.Pooling; }
      // Pooling and the timeout do not feed IsValid, so no IsValid notification is raised for
      // them.
      set
      {
        _builder.Pooling = value;
        RaisePropertyChanged(() => Pooling);
      }
    }

    public int ConnectionTimeout
    {
      get { return _builder.ConnectTimeout; }
      set
      {
        // The builder rejects negative values with ArgumentException before any notification is
        // raised.
        _builder.ConnectTimeout = value;
        RaisePropertyChanged(() => ConnectionTimeout);
      }
    }

    public string Password
    {
      get { return _builder.Password; }
      set
      {
        _builder.Password = value ?? string.Empty;
        RaisePropertyChanged(() => Password);
      }
    }

    public bool IntegratedSecurity
    {
      get { return _builder.IntegratedSecurity; }
      set
      {
        _builder.IntegratedSecurity = value;
        RaisePropertyChanged(() => IntegratedSecurity);
        RaisePropertyChanged(() => IsValid);
      }
    }

    /// <summary>
    /// Заданы сервер и база данных, а без проверки подлинности Windows — и имя пользователя.
    /// </summary>
    public bool IsValid
    {
      get
      {
        // Example: Server "srv", Database "db", IntegratedSecurity false, UserName "" gives false;
        // setting IntegratedSecurity to true makes it true without a user name.
        return !string.IsNullOrEmpty(Server) && !string.IsNullOrEmpty(Database)
               && (IntegratedSecurity || !string.IsNullOrEmpty(UserName));
      }
    }

    public override string ToString()
    {
      return _builder.ConnectionString;
    }
  }
}
