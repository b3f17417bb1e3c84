/*
 * Base for sync services that holds the application settings. GetCertificate returns the company's
 * CeoCertificate and throws a plain Exception when it is null; derived services may override this
 * lookup.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public abstract class BaseSyncService
    {
        #region Protected Readonly Fields

        protected readonly IApplicationSettingsService _settings;

        #endregion

        public BaseSyncService(IApplicationSettingsService settings)
        {
            _settings = settings;
        }

        #region Protected methods

        protected virtual X509Certificate2 GetCertificate(ICompany company)
        {
            if (company.CeoCertificate != null)
            {
                return company.CeoCertificate;
            }
            else
            {
                throw new Exception("У компании не задан сертификат!");
            }
        }

        #endregion
    }
}
