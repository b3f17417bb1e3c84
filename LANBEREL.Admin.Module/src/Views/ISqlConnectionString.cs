using System.ComponentModel;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Admin.Module.Views
{
  /// <summary>
  /// Настройка подключения к бд
  /// </summary>
  public interface ISqlConnectionString : IViewModel, INotifyPropertyChanged
  {
    string Server { get; set; }

    string Database { get; set; }

    string UserName { get; set; }

    bool Pooling { get; set; }

    int ConnectionTimeout { get; set; }

    /// <summary>
    /// The password is held as plain text on this contract.
    /// </summary>
    string Password { get; set; }

    /// <summary>
    /// When true, the server login uses the Windows account and UserName and Password are expected
    /// to go unused.
    /// </summary>
    bool IntegratedSecurity { get; set; }

    /// <summary>
    /// Признак валидности декактивации
    /// </summary>
    bool IsValid { get; }
  }
}
