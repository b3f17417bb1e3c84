/*
 * Holds module-wide string keys, each prefixed "pribevio:", and three fixed double values; all are
 * compile-time constants except MailBackgroundWorkName, a static field.
 */
namespace LANBEREL.Pribevio.Module.Constants
{
  public static class ModuleConstants
  {
    public const string PribevioConnectionsSettingsUpdateWorkName = "pribevio:PribevioConnectionsSettingsUpdateWorkName";

    public const double ExchangeInListHeight = 30;

    public const double ELNInListHeight = 30;

    public const double DirtyInListHeight = 80;

    public static string MailBackgroundWorkName = "pribevio:MailBackgroundWorkName";
  }
}
