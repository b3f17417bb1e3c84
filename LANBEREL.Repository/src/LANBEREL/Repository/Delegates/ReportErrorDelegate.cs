using System;

namespace LANBEREL.Repository.Delegates
{
  /// <summary>
  /// Делегат сообщения об ошибки
  /// </summary>
  /// <param name="exception">Перехваченное исключение</param>
  public delegate void ReportErrorDelegate(Exception exception);
}
