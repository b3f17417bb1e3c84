namespace LANBEREL.Admin.Module.Enums
{
  using Utility.Reflection;

  /// <summary>
  /// Тип аутентификации
  /// </summary>
  public enum AuthenticationType
  {
    /// <summary>
    /// Параметры подлинности NT в сети Windows
    /// </summary>
    [StringValue("Проверка подлинности Windows")]
    Windows = 0,

    /// <summary>
    /// Имя пользователя и пароль
    /// </summary>
    [StringValue("Проверка подлинности SQL Server")]
    SQLServer = 1
  }
}
