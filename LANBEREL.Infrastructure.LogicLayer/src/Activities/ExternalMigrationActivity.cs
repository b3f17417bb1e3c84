/*
 * Sends one company's details to an external migration web service. InnerRun reports progress,
 * builds a web-service client from the application settings (server host and port, plus a proxy
 * when a custom proxy is configured), converts the company into the service's DTO and calls
 * CreateCompany once. Two mapper methods translate the local representative and taxpayer kinds
 * into the service's enums. They throw on any value they do not cover, which stops the run before
 * a request is sent.
 */
using LANBEREL.EMInfrastructureServiceProxy.EMInfrastructureServiceReference;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using System;
using System.Net;
using System.Web.Services.Protocols;

namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
    /// <summary>
    /// Holds the settings service and the company given to the constructor. Neither is checked for
    /// null, so a null settings service fails in GetClient and a null company fails in
    /// GetCompanyDto.
    /// </summary>
    class ExternalMigrationActivity : Activity, IActivity
    {
        // ***************** Переменные и свойства ********************
        /// <summary>
        /// Сервис работы с настройками
        /// </summary>
        protected IApplicationSettingsService _settings;
        /// <summary>
        /// Компания
        /// </summary>
        protected ICompany _company;

        // ********************** Конструктор **********************

        /// <summary>
        /// конструктор активности
        /// </summary>
        /// <param name="settings">Сервис работы с настройками</param>
        /// <param name="company">Компания</param>
        public ExternalMigrationActivity(IApplicationSettingsService settings, ICompany company)
        {
            _settings = settings;
            _company = company;
        }

        // ************************ Методы *************************

        /// <summary>
        /// Старт активности
        /// </summary>
        /// <param name="progress">Контроллер состояния активнности</param>
        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress("Обработка данных компании...");

            // The using block disposes the client after the call, and also when CreateCompany or
            // the DTO conversion throws.
            using (var client = GetClient())
            {
                // GetCompanyDto is evaluated before CreateCompany is invoked, so an
                // ArgumentException from an unmapped enum means no request reaches the server.
                client.CreateCompany(GetCompanyDto(_company));
            }

            progress.ReportProgress("Обработка данных компании завершена.");
        }

        /// <summary>
        /// Получить клиента по настройкам
        /// </summary>
        /// <returns>Клиент</returns>
        protected EMInfrastructureClientService GetClient()
        {
            var client = new EMInfrastructureClientService();

            var host = _settings.GetSetting<string>("inf:ExternalMigrationServerHost");
            var port = _settings.GetSetting<int>("inf:ExternalMigrationServerPort");
             client.Url = string.Format("http://{0}:{1}/WebServices/EMInfrastructureClientService.asmx", host, port);

            var proxyUsage = _settings.GetSetting<int>("inf:ProxyUsage");
            // A proxy is configured only for the UseCustom value; any other ProxyUsage value
            // leaves the client's proxy untouched.
            if (proxyUsage == (int)LANBEREL.Infrastructure.Interface.Enums.ProxyUsageType.UseCustom)
            {
                var proxyHost = _settings.GetSetting<string>("inf:ProxyServerHost");
                var proxyPort = _settings.GetSetting<int>("inf:ProxyServerPort");
                var proxyLogin = _settings.GetSetting<string>("inf:ProxyServerLogin");
                var proxyPassword = _settings.GetSetting<string>("inf:ProxyServerPass");

                // The port setting is read as an int, and the login and password from settings
                // become the proxy's network credentials.
                var proxy = new WebProxy(proxyHost, proxyPort);
                proxy.Credentials = new NetworkCredential(proxyLogin, proxyPassword);
                client.Proxy = proxy;
            }

            return client;
        }

        /// <summary>
        /// Конвертировать компанию в сериализуемую структуру данных для веб-службы
        /// </summary>
        /// <param name="company">Конвертируемая компания</param>
        /// <returns>Сериализуемая структура данных для веб-службы</returns>
        protected CompanyDto GetCompanyDto(ICompany company)
        {
            return new CompanyDto()
            {
                CeoCertificateRawData = company.CeoCertificate.RawData,
                CompanyFullName = company.CompanyFullName,
                CompanyShortName = company.CompanyShortName,
                FirstName = company.FirstName,
                Identifier = company.Identifier.ToString(),
                InnString = company.InnString,
                LastName = company.LastName,
                MiddleName = company.MiddleName,
                OgrnString = company.OgrnString,
                RepresentativeMode = GetRepresentativeMode(company),
                TaxpayerType = GetTaxpayerType(company)
            };
        }

        /// <summary>
        /// Получить тип УП
        /// </summary>
        /// <param name="company">Компания</param>
        /// <returns>Тип УП</returns>
        protected RepresentativeModeEnum GetRepresentativeMode(ICompany company)
        {
            switch (company.RepresentativeMode)
            {
                // Each of the three known local modes maps to one service mode: Representative to
                // Mode_1, Represented to Mode_2, Deleting to Mode_3.
                case LANBEREL.Repository.Enums.RepresentativeModeEnum.Representative: return RepresentativeModeEnum.Mode_1;
                case LANBEREL.Repository.Enums.RepresentativeModeEnum.Represented: return RepresentativeModeEnum.Mode_2;
                case LANBEREL.Repository.Enums.RepresentativeModeEnum.Deleting: return RepresentativeModeEnum.Mode_3;
                // Any other value ends the run with an ArgumentException that carries the
                // unexpected value's name.
                default: throw new ArgumentException(String.Format("Недопустимый тип УП: {0}", company.RepresentativeMode.ToString()));
            }
        }

        /// <summary>
        /// Получить тип компании
        /// </summary>
        /// <param name="company">Компания</param>
        /// <returns>Тип компании</returns>
        protected TaxpayerTypeEnum GetTaxpayerType(ICompany company)
        {
            switch (company.TaxpayerType)
            {
                case LANBEREL.Repository.Enums.TaxpayerTypeEnum.Organization: return TaxpayerTypeEnum.LegalPerson;
                // Both individual kinds, with and without workers, collapse to
                // IndividualEntrepreneur, so the service cannot tell them apart.
                case LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithoutWorkers: return TaxpayerTypeEnum.IndividualEntrepreneur;
                case LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithWorkers: return TaxpayerTypeEnum.IndividualEntrepreneur;
                default: throw new ArgumentException(String.Format("Недопустимый тип компании: {0}", company.TaxpayerType.ToString()));
            }
        }
    }
}
