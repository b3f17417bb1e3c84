namespace LANBEREL.Infrastructure.Shell.Properties
{
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
    }
}
