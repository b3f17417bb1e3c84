/*
 * Sends a letter to support carrying zipped logs. The real log4net facade writes today's log, and
 * an extra log file for an earlier run is placed in the same folder. The infrastructure activities
 * zip the logs for the range and send the letter through a mocked support service, wrapped as a
 * WCF client by a mocked factory. The test checks that the single attachment contains the earlier
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.LogicLayer;
using LANBEREL.Infrastructure.LogicLayer.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using LANBEREL.TechnicalSupportServiceProxy.TechnicalSupportServiceReference;
using LANBEREL.Utility.Log;
using Microsoft.Practices.Prism.Logging;
using Moq;
using Xunit;

namespace LANBEREL.Shell.Tests
{
    /// <summary>
    /// A letter to support with the logs that the main program's configured log writes, through the
    /// program's support client over a fake support service (a host we lack).
    /// </summary>
    public class SupportLogsTests
    {
        private sealed class Settings : IApplicationSettingsService
        {
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
            /// <summary>
            /// A missing key returns default(T).
            /// </summary>
            public T GetSetting<T>(string settingName) { return GetSetting(settingName, default(T)); }
            /// <summary>
            /// The stored object is cast directly, so it must already be of type T; the port is
            /// stored as an int and read back as an int.
            /// </summary>
            public T GetSetting<T>(string settingName, T defaultValue) { object v; return Values.TryGetValue(settingName, out v) ? (T)v : defaultValue; }
            public void SaveSetting<T>(string name, T value) { Values[name] = value; }
        }

        [Fact]
        public void ALetterToSupport_ForTheSupportViewsDefaultRange_CarriesTodaysLogs()
        {
            var log = new Log4NetLoggerFacade();
            var logs = log.GetPathToLogs();
            // An earlier run of the program today; the running program's own log is written after it.
            var earlier = Path.Combine(logs, "LANBEREL[1]." + DateTime.Today.ToString("yyyy.MM.dd") + ".log");
            File.WriteAllText(earlier, "earlier run");
            // The creation time is set to the start of today so the file counts as today's.
            File.SetCreationTime(earlier, DateTime.Today);
            // Writing a message makes the facade create today's log file for the running program.
            log.Log("letter to support", Category.Info, Priority.Low);

            var settings = new Settings();
            settings.SaveSetting("inf:SosServerHost", "support.example");
            settings.SaveSetting("inf:SosServerPort", 8080);
            var sent = new List<LetterAttachmentInfo>();
            var support = new Mock<ITechnicalSupportService>();
            // The call matches on the INN, contact and e-mail, with any phone and text, and its
            // callback collects the attachments.
            support.Setup(s => s.SendLetterToSupport("7707083893", "Иванов", It.IsAny<string>(), It.IsAny<string>(), It.IsAny<LetterAttachmentInfo[]>(), "ivanov@example.com"))
                .Callback((string inn, string contact, string phone, string text, LetterAttachmentInfo[] attachments, string email) => sent.AddRange(attachments));
            // The factory returns the wrapped client only for the host and port saved in the
            // settings, so the activity must read those two keys.
            var wcf = Mock.Of<IWcfFactory>(f => f.CreateTechnicalSupportServiceProxy("support.example", 8080) == FakeWcfClients.Client<TechnicalSupportServiceClient, ITechnicalSupportService>(support));
            var errors = new List<Exception>();
            // Progress messages are ignored, and errors are collected so they can be asserted to
            // be empty.
            var report = new CustomProgressReport(m => { }, e => errors.Add(e));
            try
            {
                var activities = new InfrastructureActivitiesSet(settings, wcf, null, null, null, null, null, null, null, null, null, null, null, null, null, new VariableResources());
                // The range starts and ends now, which should still take in the files created
                // earlier today.
                var logsActivity = activities.GetLogsToSupportActivity(DateTime.Now, DateTime.Now, logs);
                logsActivity.Run(report);
                // The zip produced by the logs activity is the only file attached to the letter.
                var letter = activities.GetLetterToSupportActivity("7707083893", "Иванов", "+7 495 000-00-00", "Ошибка при отправке", "ivanov@example.com", new List<FileInfo> { logsActivity.LogsZipInfo });
                letter.Run(report);

                Assert.Empty(errors);
                Assert.True(letter.IsLetterSendSuccess);
                var attachment = Assert.Single(sent);
                Assert.Equal("Logs.zip", attachment.Name);
                using (var zip = new ZipFile(new MemoryStream(attachment.Content)))
                    Assert.Contains(zip.Cast<ZipEntry>(), e => e.Name.EndsWith(Path.GetFileName(earlier)));
            }
            finally
            {
                // The extra log file is deleted even when an assertion fails, so it does not carry
                // over into later runs.
                File.Delete(earlier);
            }
        }
    }
}
