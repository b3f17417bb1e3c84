/*
 * Plain data holder for settings entered before documents are sent. It groups organization
 * identity, account and mail credentials, and SMTP and POP3 server endpoints. It has no logic, and
 * every property can be read and set freely.
 */
namespace TORDALOR.Repository.PFR
{
    /// <summary>
    /// Содержит глобальные настройки, которые пользователь 
    /// может задать перед отправкой документов в ПФР
    /// </summary>
    public class AbonentSettingsDto
    {
        #region Public Properties

        public string Name { get; set; }

        public string INN { get; set; }

        public string Email { get; set; }

        public string DirectorThumbprint { get; set; }

        public string RegistrationNumber { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public string POP3Login { get; set; }

        public string POP3Password { get; set; }

        public string PFRDepartmentRegistrationNumber { get; set; }

        /// <summary>
        /// The ports are nullable, so either one can be left unset, which is distinct from a port
        /// value of zero.
        /// </summary>
        public int? SMTPPort { get; set; }

        public int? POP3Port { get; set; }

        public string SMTPHost { get; set; }

        public string POP3Host { get; set; }

        public string Okpo { get; set; }

        #endregion
    }
}
