/*
 * Checks the CheckXML update path end to end. An in-process WCF server on a free localhost port
 * answers the update contract. The settings dictionary points the program's WcfFactory at that
 * server with no proxy and names a fresh temporary folder as the install target. The activity from
 * PfrActivitiesSet first asks for update info, then downloads the package in chunks and writes it
 * into that folder. The server records every call, so the test can assert both the order of
 * requests and the bytes written; the host is closed in finally and the folder removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Module.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Tests;
using TORDALOR.UpdateServiceProxy;
using TORDALOR.UpdateServiceProxy.UpdateServiceReference;
using Xunit;

namespace LANBEREL.Pfr.Tests
{
	/// <summary>
	/// The check of the CheckXML program's update, from the activity PfrActivitiesSet makes, over the
	/// program's WCF factory and update client, against an update server answered in-process on
	/// localhost.
	/// </summary>
	public class CheckXmlUpdateTests : IDisposable
	{
		/// <summary>
		/// Single instance mode makes the host send every call to the one UpdateServer object
		/// passed in, so the Calls list and AskedVersion the test reads are the ones the requests
		/// filled.
		/// </summary>
		[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
		public sealed class UpdateServer : IUpdateService
		{
			/// <summary>
			/// The package is 20 ASCII bytes, so with 8-byte chunks it arrives in three pieces, at
			/// offsets 0, 8 and 16.
			/// </summary>
			public readonly byte[] Package = Encoding.ASCII.GetBytes("new CheckXML library");
			public readonly List<string> Calls = new List<string>();
			public Version AskedVersion;
			public UpdateInfo GetUpdateInfoRTM(string productName, Version rtmVersion)
			{
				Calls.Add(productName);
				AskedVersion = rtmVersion;
				return new UpdateInfo { Version = new Version(2, 5), FileName = "CPSNXML.dll", Size = Package.Length };
			}
			public UpdateContent GetUpdateContent(string productName, UpdateInfo updateInfo, long offset)
			{
				Calls.Add(productName + " " + updateInfo.FileName + " " + updateInfo.Version + " @" + offset);
				// Serves at most 8 bytes from the requested offset; for the 20-byte package the
				// remaining counts are 12, 4 and 0, and the test expects exactly these three
				// content requests.
				var chunk = Package.Skip((int)offset).Take(8).ToArray();
				return new UpdateContent { Content = chunk, RemainingBytesCount = Package.Length - offset - chunk.Length };
			}
			/// <summary>
			/// Members outside the update path throw, so any call to them fails the test.
			/// </summary>
			public void Ping() { throw new NotSupportedException(); }
			public string GetCriticalVersion(string productName) { throw new NotSupportedException(); }
			public CertificateList GetCertificates(CertificateList requested) { throw new NotSupportedException(); }
			public NewsItem[] WhatNewByDate(string productName, DateTime date) { throw new NotSupportedException(); }
			public SonoDictionaryElement[] GetTaxAllDepartmentCodes() { throw new NotSupportedException(); }
			public string GetDictionaryHash(string dictionaryName) { throw new NotSupportedException(); }
			public byte[] GetDictionaryContent(string dictionaryName) { throw new NotSupportedException(); }
		}

		/// <summary>
		/// Settings backed by the dictionary itself: GetSetting casts the stored object to T, so
		/// the port must be stored as an int, and a missing key yields the default value.
		/// </summary>
		private sealed class Settings : Dictionary<string, object>, IPfrSettingsService
		{
			public string PfrServerHost { get { return null; } }
			public int PfrServerPort { get { return 0; } }
			public string PfrServerAlternativeHost { get { return null; } }
			public int PfrServerAlternativePort { get { return 0; } }
			public T GetSetting<T>(string settingName) { return GetSetting(settingName, default(T)); }
			public T GetSetting<T>(string settingName, T defaultValue) { object v; return TryGetValue(settingName, out v) ? (T)v : defaultValue; }
			public void SaveSetting<T>(string name, T value) { this[name] = value; }
		}

		/// <summary>
		/// Unique per test instance and left uncreated here, so the first assertion can expect no
		/// installed library in it.
		/// </summary>
		private readonly string _dir = Path.Combine(Path.GetTempPath(), "pfr-checkxml-" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			// Guarded because the folder may never have been created if the test stopped before
			// the install.
			if (Directory.Exists(_dir))
				Directory.Delete(_dir, true);
		}

		[Fact]
		public void CheckXmlUpdateWhereTheServerHasANewerPackage_OffersItAndInstallsItIntoTheCheckXmlFolder()
		{
			var port = LocalUpdateServer.FreePort();
			var settings = new Settings
			{
				{ "inf:UpdateServerHost", "localhost" }, { "inf:UpdateServerPort", port }, { "inf:ProxyUsage", (int)ProxyUsage.NoProxy },
				{ "pfr:CheckXmlPath", _dir }
			};
			var server = new UpdateServer();
			var host = LocalUpdateServer.Open(server, typeof(IUpdateService), port);
			try
			{
				var activities = new PfrActivitiesSet(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
					settings, null, settings, null, null, null, null, null, null, new WcfFactory(settings), null, null, null, null, null,
					null, null, null, null, null, null, null, null, null, null, null);
				// As the shell-loaded handler asks for it: a check first, the install on the user's confirm.
				var check = activities.CheckXmlUpDateActivity(UpdateMode.Manual);
				Assert.False(check.IsExistCheckXml);

				// Runin performs only the info request: one call with the product name, and the
				// version it asks about is 0.0 since nothing is installed yet.
				var update = check.Runin(null);

				Assert.Equal(new Version(2, 5), update.Version);
				Assert.Equal(new[] { "CheckXML" }, server.Calls);
				Assert.Equal(new Version(0, 0), server.AskedVersion);

				// Update downloads the offered file by offset and writes it as CPSNXML.dll under
				// the pfr:CheckXmlPath folder.
				check.Update(null);

				Assert.Equal(server.Package, File.ReadAllBytes(Path.Combine(_dir, "CPSNXML.dll")));
				Assert.Equal(new[] { "CheckXML", "CheckXML CPSNXML.dll 2.5 @0", "CheckXML CPSNXML.dll 2.5 @8", "CheckXML CPSNXML.dll 2.5 @16" }, server.Calls);
				Assert.True(check.IsExistCheckXml);
			}
			finally
			{
				host.Close();
			}
		}
	}
}
