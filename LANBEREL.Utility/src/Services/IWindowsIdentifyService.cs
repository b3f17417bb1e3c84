namespace LANBEREL.Utility.Services
{
    /// <summary>
    /// Учётные записи Windows (и Active Directory)
    /// </summary>
    public interface IWindowsIdentifyService
    {
        /// <summary>
        /// Логин текущего пользователя Windows ("ДОМЕН\имя").
        /// </summary>
        string GetCurrentUserLogin();

        /// <summary>
        /// Сведения об учётной записи; null, если её нет.
        /// </summary>
        WindowsUserInfo GetUserInfoByLogin(string login);

        /// <summary>
        /// Доступен ли домен Active Directory.
        /// </summary>
        bool IsActiveDirectoryAvailable();
    }

    /// <summary>
    /// Сведения об учётной записи Windows
    /// </summary>
    public class WindowsUserInfo
    {
        public WindowsUserInfo(string login, string securityIdentifier)
        {
            Login = login;
            SecurityIdentifier = securityIdentifier;
        }

        public string Login { get; private set; }

        /// <summary>
        /// SID учётной записи строкой.
        /// </summary>
        public string SecurityIdentifier { get; private set; }
    }
}
