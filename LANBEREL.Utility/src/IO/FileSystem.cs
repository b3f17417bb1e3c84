using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace LANBEREL.Utility.IO
{
    /// <summary>
    /// Операции с правами доступа к файловой системе
    /// </summary>
    public static class FileSystem
    {
        /// <summary>
        /// Даёт всем пользователям полный доступ к каталогу и его содержимому
        /// </summary>
        public static void SetAnyoneAccess(string directoryPath)
        {
            // Списки доступа Windows; в других системах их нет и выдавать нечего
            if (System.Environment.OSVersion.Platform != System.PlatformID.Win32NT)
                return;
            var everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            var security = Directory.GetAccessControl(directoryPath);
            security.AddAccessRule(new FileSystemAccessRule(everyone, FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
            Directory.SetAccessControl(directoryPath, security);
        }
    }
}
