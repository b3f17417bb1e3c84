// Client of the tax service's form printing (the print server is a host we lack): the members that its callers use.
using System;

namespace NalogProxy.Entities
{
    /// <summary>
    /// Настройки прокси-сервера для обращения к сервису печати
    /// </summary>
    public class ProxySettings
    {
        private ProxySettings()
        {
        }

        /// <summary>
        /// Без прокси-сервера
        /// </summary>
        public static ProxySettings None
        {
            get { return new ProxySettings(); }
        }

        /// <summary>
        /// Прокси-сервер системы по умолчанию
        /// </summary>
        public static ProxySettings Default
        {
            get { return new ProxySettings { UseDefault = true }; }
        }

        /// <summary>
        /// Заданный прокси-сервер с учетной записью
        /// </summary>
        public static ProxySettings Custom(Uri address, string login, string password)
        {
            return new ProxySettings { Address = address, Login = login, Password = password };
        }

        public bool UseDefault { get; private set; }

        public Uri Address { get; private set; }

        public string Login { get; private set; }

        public string Password { get; private set; }
    }
}
