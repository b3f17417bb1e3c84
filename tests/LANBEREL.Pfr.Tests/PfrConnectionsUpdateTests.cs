/*
 * Drives the module's scheduled connections update end to end. A dictionary-backed settings fake
 * supplies the server's host and port. A mocked IWcfFactory hands out a real InfoServiceClient
 * whose channel is replaced by a Moq IInfoService, and the update lock repository always grants
 * the lock. Once the module is initialized with these kept services, its non-public scheduling
 * method is invoked by reflection with a mock scheduler that captures the periodic activity.
 * Running that activity must write the post server's email and certificate thumbprint back into
 * the same dictionary.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Module;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using Moq;
using TORDALOR.Utility.Misc;
using Xunit;

namespace LANBEREL.Pfr.Tests
{
	/// <summary>
	/// The module's scheduled update of the connections' settings, as its start schedules it, over
	/// the info service of the fund's server (a host we lack, answered by a fake service).
	/// </summary>
	public class PfrConnectionsUpdateTests
	{
		/// <summary>
		/// SaveSetting writes into the same dictionary the getters read, so whatever the update
		/// saves is what the assertions at the end look up.
		/// </summary>
		private sealed class Settings : Dictionary<string, object>, IPfrSettingsService
		{
			public T GetSetting<T>(string settingName) { return GetSetting(settingName, default(T)); }
			/// <summary>
			/// A missing key yields defaultValue. A present one is cast, so a value stored as
			/// another type (say a long for the port) throws InvalidCastException instead of
			/// converting.
			/// </summary>
			public T GetSetting<T>(string settingName, T defaultValue) { object v; return TryGetValue(settingName, out v) ? (T)v : defaultValue; }
			public void SaveSetting<T>(string name, T value) { this[name] = value; }
			public string PfrServerHost { get { return GetSetting<string>("pfr:PfrServerHost"); } }
			public int PfrServerPort { get { return GetSetting<int>("pfr:PfrServerPort"); } }
			/// <summary>
			/// The alternative server is fixed at null and 0, which are the last two arguments the
			/// IWcfFactory setup below requires.
			/// </summary>
			public string PfrServerAlternativeHost { get { return null; } }
			public int PfrServerAlternativePort { get { return 0; } }
		}

		[Fact]
		public void ScheduledConnectionsUpdate_AppliesThePostServersSettings_AndSavesItsCertificatesThumbprint()
		{
			var settings = new Settings
			{
				{ "inf:UseAutoUpdateConnectionsSettings", true }, { "inf:ConnectionsSettingsUpdateDays", new[] { DayOfWeek.Monday } },
				{ "pfr:PfrServerHost", "pfr-server.example" }, { "pfr:PfrServerPort", 4443 }
			};
			var certificate = TestCertificates.Rsa("PFR post server");
			var info = new Mock<IInfoService>();
			info.Setup(s => s.GetSelfPostServerInfo()).Returns(new PostServerInfo { Email = "post@pfr.example", CertificateData = certificate.RawData });
			var client = new InfoServiceClient(new BasicHttpBinding(), new EndpointAddress("http://pfr-server.example:4443/InfoService.svc"));
			// Moq's As adds IClientChannel to the same mock, and reflection writes it into
			// ClientBase's non-public inner_channel field. The final assertions rely on the
			// client's calls reaching the mocked GetSelfPostServerInfo.
			typeof(ClientBase<IInfoService>).GetField("inner_channel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(client, info.As<IClientChannel>().Object);
			var wcf = new Mock<IWcfFactory>();
			// Matches only the host and port exactly as the settings give them, plus null and 0.
			// Any other arguments get Moq's default null helper.
			wcf.Setup(w => w.CreateInfoServiceProxy("pfr-server.example", 4443, null, 0))
				.Returns(Mock.Of<IWCFProxyHelper<InfoServiceClient, IInfoService>>(h => h.Proxy == client));
			var held = Mock.Of<IUpdateLock>();
			var locks = new Mock<IUpdateLockRepository>();
			// The lock is granted for any int argument. The out value is the mock captured before
			// the setup.
			locks.Setup(l => l.GraspLock(It.IsAny<int>(), UpdateLockType.PfrConnectionParams, out held)).Returns(true);
			var start = ModuleStart.MainShell()
				.Keep(new Mock<IPfrDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
				.Keep(new Mock<IPfrUoWService> { DefaultValue = DefaultValue.Mock }.Object)
				.Keep<IPfrSettingsService>(settings).Keep<IApplicationSettingsService>(settings).Keep(wcf.Object)
				.Keep(Mock.Of<IInfrastructureDalFacade>(f => f.Repositories.UpdateLockRepository == locks.Object))
				.Keep(new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object)
				.Initialize(typeof(PfrModule));
			IActivity scheduled = null;
			var scheduler = new Mock<IBackgroundScheduler>();
			scheduler.Setup(s => s.SchedulePeriodicalActivity("pfr:PfrConnectionsSettingsUpdateWorkName", string.Empty, It.IsAny<IActivity>(),
				It.IsAny<IEnumerable<DayOfWeek>>(), It.IsAny<int>(), It.IsAny<int>())).Callback<string, string, IActivity, IEnumerable<DayOfWeek>, int, int>((n, g, a, d, h, m) => scheduled = a);
			// If the module schedules nothing under that name, scheduled stays null and Run below
			// throws NullReferenceException.
			typeof(BasePfrModule).GetMethod("BackWorkUpdateConnectionParams", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(start.Container.Resolve(typeof(PfrModule), null), new object[] { scheduler.Object });

			scheduled.Run(new Mock<IProgressReport>().Object);

			Assert.Equal(certificate.Thumbprint, settings["pfr:PfrCertificateThumbprint"]);
			Assert.Equal("post@pfr.example", settings["pfr:PfrServerEMail"]);
		}
	}
}
