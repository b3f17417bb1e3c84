/*
 * Base for activities that migrate a module's data through an external web service. The caller
 * hands over the company and the login pair with SetCompany and SetSbisParams; running the
 * activity goes through InnerRun straight to the derived InnerExecute, which builds its service
 * clients with GetClient from the application settings.
 */
using System.Net;
using System.Web.Services.Protocols;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Основа активностей внешней миграции модулей: компания, параметры входа во внешнюю систему
    /// и клиент веб-службы миграции по настройкам.
    /// </summary>
    public abstract class BaseExternalMigrationActivity : Activity, IExternalMigrationActivity
    {
        protected ILoggerFacade _logger;

        protected IApplicationSettingsService _settings;

        protected ICompany _company;

        protected string _sbisLogin;

        protected string _sbisPassword;

        protected BaseExternalMigrationActivity(ILoggerFacade logger, IApplicationSettingsService settings)
        {
            _logger = logger;
            _settings = settings;
        }

        /// <summary>
        /// Nothing checks that these were set; they stay null until this is called.
        /// </summary>
        public void SetSbisParams(string login, string password)
        {
            _sbisLogin = login;
            _sbisPassword = password;
        }

        public void SetCompany(ICompany company)
        {
            _company = company;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // No work is done around the call, so all progress reporting is left to InnerExecute.
            InnerExecute(progress);
        }

        /// <summary>
        /// Миграция данных модуля.
        /// </summary>
        protected abstract void InnerExecute(IProgressReport progress);

        /// <summary>
        /// Клиент веб-службы миграции по адресу и прокси из настроек.
        /// </summary>
        /// <param name="serviceFile">Файл службы, например EMFsgsClientService.asmx</param>
        protected T GetClient<T>(string serviceFile) where T : HttpWebClientProtocol, new()
        {
            var client = new T();

            var host = _settings.GetSetting<string>("inf:ExternalMigrationServerHost");
            var port = _settings.GetSetting<int>("inf:ExternalMigrationServerPort");
            client.Url = string.Format("http://{0}:{1}/WebServices/{2}", host, port, serviceFile);

            // A proxy with credentials is set only when inf:ProxyUsage equals UseCustom; otherwise
            // the client keeps its default proxy.
            if (_settings.GetSetting<int>("inf:ProxyUsage") == (int)ProxyUsageType.UseCustom)
            {
                var proxy = new WebProxy(_settings.GetSetting<string>("inf:ProxyServerHost"), _settings.GetSetting<int>("inf:ProxyServerPort"));
                proxy.Credentials = new NetworkCredential(_settings.GetSetting<string>("inf:ProxyServerLogin"), _settings.GetSetting<string>("inf:ProxyServerPass"));
                client.Proxy = proxy;
            }

            return client;
        }
    }
}
