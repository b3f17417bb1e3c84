/*
 * Supplies EDO connection and operator settings on top of the shared application settings service.
 * It registers defaults for the primary and alternative hosts and ports, and for the operator's
 * INN, name and subscriber prefix. It also registers one user setting backed by the local Settings
 * file, and exposes typed properties that read or save values by key. On first use of the type it
 * upgrades the local Settings file once, when NeedUpgrade is set.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Edo.LogicLayer.Properties;

namespace LANBEREL.Edo.LogicLayer.Services
{
    public class EdoSettingsService : ApplicationSettingsService, IEdoSettingsService
    {
        /// <summary>
        /// Runs once per process before the type is first used. Upgrade copies stored values from a
        /// previous settings version, and clearing NeedUpgrade then saving stops it repeating.
        /// Failures are swallowed; if Upgrade or Save throws, the flag is not persisted as false
        /// and the upgrade is tried again on the next start.
        /// </summary>
        static EdoSettingsService()
        {
            if (Settings.Default.NeedUpgrade)
            {
                try
                {
                    Settings.Default.Upgrade();
                    Settings.Default.NeedUpgrade = false;
                    Settings.Default.Save();
                }
                catch
                { }
            }

        }

        public EdoSettingsService(IInfrastructureUoWService dataService,
            IInfrastructureDalFacade facade, Dictionary<Type, object> settingsConverters)
            : base(dataService, facade, settingsConverters)
        {
        }

        protected override SettingsScope SettingsScope { get { return SettingsScope.Application; } }

        /// <summary>
        /// Only these keys get defaults. Edo:PostServerThumbprint, Edo:PostServerExchangeThumbprint
        /// and both Edo:UpdateContent1115131 keys have none, so their values depend on what the
        /// base service returns for an unset key.
        /// </summary>
        protected override void InitDefaultSettings()
        {
            RegistrateDefaulValueSetting("Edo:PostServerHost", "edo.operator.example");
            RegistrateDefaulValueSetting("Edo:PostServerWcfPort", 80);

            RegistrateDefaulValueSetting("Edo:PostServerAlternativeHost", "edo2.operator-reserve.example");
            RegistrateDefaulValueSetting("Edo:PostServerAlternativeWcfPort", 80);


            RegistrateDefaulValueSetting("Edo:SpecopInn", "7700000000");
            RegistrateDefaulValueSetting("Edo:SpecopName", "Оператор-Пример");
            RegistrateDefaulValueSetting("Edo:SpecopIdentifier", "abn");

            RegistrateDefaulValueSetting("Edo:IgnoreEdoGreed", true);
        }

        protected override void InitUserSettintgs()
        {
            // Read from and written back to the local Settings file, saving at once on each
            // change, instead of going through the keys registered above.
            RegistrateUserSetting("Edo:StartDateShowResponsibleMessage",
                Settings.Default.StartDateShowResponsibleMessage,
                 v =>
                 {
                     Settings.Default.StartDateShowResponsibleMessage = v;
                     Settings.Default.Save();
                 });
        }

        public string EDOServerHost
        {
            get { return GetSetting<string>("Edo:PostServerHost"); }
        }

        public Int32 EDOServerPort
        {
            get { return GetSetting<Int32>("Edo:PostServerWcfPort"); }
        }

        public string EDOServerAlternativeHost
        {
            get { return GetSetting<string>("Edo:PostServerAlternativeHost"); }
        }

        public Int32 EDOServerAlternativePort
        {
            get { return GetSetting<Int32>("Edo:PostServerAlternativeWcfPort"); }
        }

        /// <summary>
        /// This key differs from Edo:PostServerThumbprint, which CounterAgentWcfService reads
        /// directly for its certificate check.
        /// </summary>
        public string EDOServerThumbprint
        {
            get { return GetSetting<string>("Edo:PostServerExchangeThumbprint"); }
            set { SaveSetting("Edo:PostServerExchangeThumbprint", value); }
        }

        public string SpecopInn
        {
            get { return GetSetting<string>("Edo:SpecopInn"); }
            set { SaveSetting("Edo:SpecopInn", value); }
        }

        public string SpecopName
        {
            get { return GetSetting<string>("Edo:SpecopName"); }
            set { SaveSetting("Edo:SpecopName", value); }
        }

        /// <summary>
        /// This is a local setting. CounterAgentWcfService.IsInnerContractor uses the prefix
        /// reported by the server instead.
        /// </summary>
        public string SpecopIdentifier
        {
            get { return GetSetting<string>("Edo:SpecopIdentifier"); }
            set { SaveSetting("Edo:SpecopIdentifier", value);}
        }

        public bool AutoFixSellerDoc => GetSetting<bool>("Edo:UpdateContent1115131Auto");

        public bool ManualFixSellerDoc => GetSetting<bool>("Edo:UpdateContent1115131Manual");
    }
        
}
