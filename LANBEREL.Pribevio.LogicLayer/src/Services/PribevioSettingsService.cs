/*
 * An application settings service bound to the PRIBEVIO scope. The base ApplicationSettingsService
 * stores and looks up the values. This class names the scope, registers a default for each key,
 * and exposes the server host and port settings as typed properties. Other code reads the
 * remaining keys, such as the certificate settings, by name through GetSetting.
 */
using System.Collections.Generic;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Pribevio.LogicLayer.Services
{
    public class PribevioSettingsService : ApplicationSettingsService, IPribevioSettingsService
    {
        public PribevioSettingsService(IInfrastructureUoWService dataService, IInfrastructureDalFacade facade, Dictionary<System.Type, object> settingsConverters) : base(dataService, facade, settingsConverters)
        {
        }

        #region Implementation of IPribevioSettingsService

        /// <summary>
        /// Each property passes its key to GetSetting, so these key strings must match the ones
        /// registered in InitDefaultSettings.
        /// </summary>
        public string PribevioServerHost
        {
            get { return GetSetting<string>("pribevio:PribevioServerHost"); }
        }

        public int PribevioServerPort
        {
            // Read as int, which matches the int default registered for this key.
            get { return GetSetting<int>("pribevio:PribevioServerPort"); }
        }

        public string PribevioServerAlternativeHost
        {
            get { return GetSetting<string>("pribevio:PribevioServerAlternativeHost"); }
        }

        public int PribevioServerAlternativePort
        {
            get { return GetSetting<int>("pribevio:PribevioServerAlternativePort"); }
        }

        #endregion

        #region Overrides of SettingsService

        protected override SettingsScope SettingsScope
        {
            get { return SettingsScope.PRIBEVIO; }
        }

        /// <summary>
        /// The type argument of each default must match the type used to read the key, for example
        /// int for both port keys and string for the certificate keys.
        /// </summary>
        protected override void InitDefaultSettings()
        {
            RegistrateDefaulValueSetting<bool>("pribevio:AskConfirmationOnSigning", true);
            RegistrateDefaulValueSetting<bool>("pribevio:CheckPribevioDepartmentCertOnSigning", true);
            // The certificate keys default to an empty string, and SignatureChecker resolves these
            // values with FindAnyCertificate and throws when no certificate is found for the
            // direction in use.
            RegistrateDefaulValueSetting<string>("pribevio:PribevioDepartamentCertificate", string.Empty);
            RegistrateDefaulValueSetting<string>("pribevio:PribevioServerHost", "pribevio.exchange.example");
            // The primary and alternative servers both default to port 80.
            RegistrateDefaulValueSetting<int>("pribevio:PribevioServerPort", 80);
            RegistrateDefaulValueSetting<string>("pribevio:PribevioServerAlternativeHost", "pribevio2.exchange.example");
            RegistrateDefaulValueSetting<int>("pribevio:PribevioServerAlternativePort", 80);
            RegistrateDefaulValueSetting<string>("pribevio:PribevioServerEMail", "postserver@er.exchange.example");
            RegistrateDefaulValueSetting<string>("pribevio:PribevioCertificate", string.Empty);
            RegistrateDefaulValueSetting<string>("pribevio:PribevioElnServiceCertificateThumbprint", string.Empty);
            RegistrateDefaulValueSetting<bool>("pribevio:DisableRegistriesRename", false);
        }

        #endregion

    }
}
