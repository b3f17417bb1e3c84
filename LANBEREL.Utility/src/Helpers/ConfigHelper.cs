using System.Configuration;

namespace LANBEREL.Utility.Helpers
{
    public static class ConfigHelper
    {
        /// <summary>
        /// Строка подключения <paramref name="name"/> из файла конфигурации <paramref name="configFilePath"/>;
        /// null, если её там нет.
        /// </summary>
        public static string GetConnectionString(string configFilePath, string name)
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = configFilePath };
            var config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            var setting = config.ConnectionStrings.ConnectionStrings[name];
            return setting != null ? setting.ConnectionString : null;
        }
    }
}
