/*
 * Send or receive session, numbered from 1, so zero names no member.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Режим сеанса
  /// </summary>
  public enum SessionMode
  {
    [StringValue("Отправка")]
    Send = 1,
    [StringValue("Прием")]
    Receive = 2
  }
}
