/*
 * Settings service for the FSRAR module. It passes its unit-of-work service, facade and converter
 * map unchanged to ApplicationSettingsService, keeps its values in the FSRAR scope, and registers
 * defaults for both certificate-thumbprint settings.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Fsrar.FormInfrastructure;
using LANBEREL.Fsrar.Transport;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Fsrar.LogicLayer.Settings
{
    public class FsrarSettingsRepository : ApplicationSettingsService, IFsrarSettingsRepository
    {
        #region Ctor

        public FsrarSettingsRepository(IInfrastructureUoWService dataService, IInfrastructureDalFacade facade, Dictionary<Type, Object> settingsConverters)
            : base(dataService, facade, settingsConverters)
        {

        }

        #endregion

        #region Overrides of ApplicationSettingsService

        /// <summary>
        /// The settings are kept in the FSRAR scope, apart from the other modules' settings.
        /// </summary>
        protected override SettingsScope SettingsScope
        {
            get { return SettingsScope.FSRAR; }
        }

        protected override void InitDefaultSettings()
        {
            // Both thumbprints are registered with string.Empty as their default value, and they
            // keep it until a value is stored.
            RegistrateDefaulValueSetting(FsrarSettingsNames.FsrarCertificateThumbprint, string.Empty);
            RegistrateDefaulValueSetting(FsrarSettingsNames.AuthorityCertificateThumbprint, string.Empty);
        }

        #endregion
    }
}
