using Microsoft.Win32;

namespace LANBEREL.Utility.Helpers
{
    /// <summary>
    /// Чтение реестра (64-битное представление на 64-битной системе)
    /// </summary>
    public static class RegistryHelper
    {
        public static RegistryKey OpenBaseKey(RegistryHive hive)
        {
            return RegistryKey.OpenBaseKey(hive, System.Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Default);
        }

        /// <summary>
        /// Значение параметра ключа строкой; null, если ключа или параметра нет.
        /// </summary>
        public static string TryGetKeyValueFromRegistry(RegistryHive hive, string keyPath, string valueName)
        {
            using (var baseKey = OpenBaseKey(hive))
            using (var key = baseKey.OpenSubKey(keyPath))
            {
                var value = key != null ? key.GetValue(valueName) : null;
                return value != null ? value.ToString() : null;
            }
        }

        /// <summary>
        /// Есть ли ключ в HKEY_LOCAL_MACHINE.
        /// </summary>
        public static bool HasLocalMachineKey(string keyPath)
        {
            using (var baseKey = OpenBaseKey(RegistryHive.LocalMachine))
            using (var key = baseKey.OpenSubKey(keyPath))
            {
                return key != null;
            }
        }
    }
}
