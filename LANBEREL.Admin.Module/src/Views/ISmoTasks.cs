using System.Collections.Generic;

namespace LANBEREL.Admin.Module.Views
{
  /// <summary>
  /// Server discovery and database listing for the connection dialog.
  /// </summary>
  public interface ISmoTasks
  {
    /// <summary>
    /// Список доступных SQL-серверов
    /// </summary>
    IEnumerable<string> SqlServers { get; }

    /// <summary>
    /// Получить список бд
    /// </summary>
    /// <param name="connectionString">Строка подключения</param>
    /// <returns>Список бд</returns>
    IEnumerable<string> GetDatabases(SqlConnectionString connectionString);
  }
}
