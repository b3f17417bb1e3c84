/*
 * Supplies PFR-scoped settings on top of ApplicationSettingsService. It registers default values
 * for the check tool options, the exchange server hosts and ports, the server mail address and the
 * PFR certificate thumbprint. The server host and port pairs are exposed as typed properties read
 * through GetSetting. One user setting is backed by the local Settings store instead.
 */
namespace LANBEREL.Pfr.LogicLayer.Services
{
	using System;
	using System.Collections.Generic;
	using LANBEREL.Infrastructure.DAL.Facade;
	using LANBEREL.Infrastructure.DAL.Services;
	using LANBEREL.Pfr.LogicLayer.Properties;
	using LANBEREL.Repository.Enums;

	public class PfrSettingsService : ApplicationSettingsService, IPfrSettingsService
	{
		static PfrSettingsService()
		{
			if (Settings.Default.NeedUpgrade)
			{
				try
				{
					// Upgrade copies values saved by an earlier application version, then
					// NeedUpgrade is cleared and saved so the upgrade runs only once. Any
					// exception is swallowed, and the saved flag stays set for the next start.
					Settings.Default.Upgrade();
					Settings.Default.NeedUpgrade = false;
					Settings.Default.Save();
				}
				catch { }
			}
		}

		public PfrSettingsService(IInfrastructureUoWService dataService, IInfrastructureDalFacade facade, Dictionary<Type, object> settingsConverters)
			: base(dataService, facade, settingsConverters) { }

		#region Implementation of IPfrSettings

		public string PfrServerHost => GetSetting<string>("pfr:PfrServerHost");

		public Int32 PfrServerPort => GetSetting<Int32>("pfr:PfrServerPort");

		public string PfrServerAlternativeHost => GetSetting<string>("pfr:PfrServerAlternativeHost");

		public Int32 PfrServerAlternativePort => GetSetting<Int32>("pfr:PfrServerAlternativePort");


		#endregion

		protected override SettingsScope SettingsScope => SettingsScope.PFR;

		protected override void InitDefaultSettings()
		{
			RegistrateDefaulValueSetting<bool>("pfr:DisplayLocalTimePfrMessages", true);
			RegistrateDefaulValueSetting<bool>("pfr:CheckPfrDepartmentCertOnSigning", true);

			RegistrateDefaulValueSetting<bool>("pfr:CheckXmlPfr", false);
			RegistrateDefaulValueSetting<string>("pfr:CheckXmlPfrPath", "C:\\CheckPfr");
			RegistrateDefaulValueSetting<bool>("pfr:CheckXml", false);
			RegistrateDefaulValueSetting<string>("pfr:CheckXmlPath", "C:\\Program Files\\CheckXML");

			RegistrateDefaulValueSetting<string>("pfr:PfrServerHost", "pfr.exchange.example");
			RegistrateDefaulValueSetting<Int32>("pfr:PfrServerPort", 80);
			RegistrateDefaulValueSetting<string>("pfr:PfrServerAlternativeHost", "pfr2.exchange.example");
			RegistrateDefaulValueSetting<Int32>("pfr:PfrServerAlternativePort", 80);
			RegistrateDefaulValueSetting<string>("pfr:PfrServerEMail", "postserver@exchange.example");

			// This is empty by default; PfrTransportService encrypts SendPfr exchanges to this
			// thumbprint.
			RegistrateDefaulValueSetting<string>("pfr:PfrCertificateThumbprint", string.Empty);
		}

		protected override void InitUserSettintgs()
		{

			// The initial value comes from the local Settings store, and the callback writes each
			// change back and saves it at once.
			RegistrateUserSetting<bool>("inf:IsShowSzvTdRequestNotify",
				Settings.Default.IsShowSzvTdRequestNotify,
				v =>
				{
					Settings.Default.IsShowSzvTdRequestNotify = v;
					Settings.Default.Save();
				});

		}
	}
}
