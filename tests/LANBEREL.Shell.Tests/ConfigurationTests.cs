/*
 * Checks the main configuration file against what the programs' code reads from it. The product's
 * assemblies are gathered by walking references from the two shell assemblies. Their IL is scanned
 * with Mono.Cecil for connection-string getters of settings classes, and that set must equal the
 * file's connection strings. Every setting in the user and application sections must be a property
 * of its settings class with the matching scope attribute. The log test writes through the log4net
 * facade and reads back the single rolling file.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using LANBEREL.Utility.Log;
using LANBEREL.Utility.Log.Log4Net;
using log4net.Appender;
using Microsoft.Practices.Prism.Logging;
using Mono.Cecil;
using Xunit;

namespace LANBEREL.Shell.Tests
{
    /// <summary>
    /// The main program's configuration file (read by the users and admin programs too): what the
    /// programs' code reads from it is there, under the names the code reads.
    /// </summary>
    public class ConfigurationTests
    {
        /// <summary>The product's assemblies the two programs load, by their references.</summary>
        private static IEnumerable<Assembly> ProgramAssemblies()
        {
            // This is a breadth-first walk keyed by simple name, so each assembly loads once
            // whatever version a reference names; names outside the two prefixes are skipped.
            var seen = new Dictionary<string, Assembly>();
            var pending = new Queue<AssemblyName>(new[] { new AssemblyName("LANBEREL.Infrastructure.Shell"), new AssemblyName("LANBEREL.Users.Shell") });
            while (pending.Count > 0)
            {
                var name = pending.Dequeue();
                if (seen.ContainsKey(name.Name) || !(name.Name.StartsWith("LANBEREL") || name.Name.StartsWith("FinancialAnalysis")))
                    continue;
                var assembly = Assembly.Load(name);
                seen[name.Name] = assembly;
                foreach (var reference in assembly.GetReferencedAssemblies()) pending.Enqueue(reference);
            }
            return seen.Values;
        }

        /// <summary>The test domain's configuration file, which is the main program's.</summary>
        private static Configuration File()
        {
            // The current domain's configuration file is opened explicitly, since the settings
            // classes would read the host's file.
            var map = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        // Under Mono the settings classes read the host's own configuration file, not the one
        // of this test domain, so the file is read here as .NET reads it for them: connection
        // strings by "<settings class>.<property>", settings in a section named after the class.

        [Fact]
        public void EveryConnectionStringTheProgramsRead_IsInTheFile_AndNoOther()
        {
            var read = new HashSet<string>();
            foreach (var assembly in ProgramAssemblies())
            using (var module = ModuleDefinition.ReadModule(assembly.Location))
            {
                foreach (var call in module.GetTypes().SelectMany(t => t.Methods).Where(m => m.HasBody)
                    .SelectMany(m => m.Body.Instructions).Select(i => i.Operand).OfType<MethodReference>())
                {
                    // A getter such as get_XConnectionString on A.Properties.Settings is recorded
                    // as A.Properties.Settings.XConnectionString, with Substring(4) dropping
                    // "get_".
                    if (call.DeclaringType.FullName.EndsWith(".Properties.Settings") && call.Name.StartsWith("get_") && call.Name.EndsWith("ConnectionString"))
                        read.Add(call.DeclaringType.FullName + "." + call.Name.Substring(4));
                }
            }

            // Only names beginning "LANBEREL." are compared, so entries from other configuration
            // levels do not count.
            var inFile = File().ConnectionStrings.ConnectionStrings.Cast<ConnectionStringSettings>().Where(c => c.Name.StartsWith("LANBEREL."));
            // Both sides are sorted, so the check fails on a name missing from either side.
            Assert.Equal(read.OrderBy(n => n), inFile.Select(c => c.Name).OrderBy(n => n));
            Assert.All(inFile, c => Assert.StartsWith("Data Source=", c.ConnectionString));
        }

        [Fact]
        public void EverySettingInTheFile_IsAPropertyOfItsSettingsClass_InItsScope()
        {
            var assemblies = ProgramAssemblies().ToList();
            // Each section group is paired with the scope attribute its settings' properties must
            // carry.
            var groups = new[] { Tuple.Create("userSettings", typeof(UserScopedSettingAttribute)), Tuple.Create("applicationSettings", typeof(ApplicationScopedSettingAttribute)) };
            var configuration = File();
            foreach (var group in groups)
            {
                foreach (ClientSettingsSection section in configuration.GetSectionGroup(group.Item1).Sections)
                {
                    // Single requires exactly one loaded assembly to define the class the section
                    // is named after.
                    var settings = assemblies.Select(a => a.GetType(section.SectionInformation.Name)).Single(t => t != null);
                    Assert.All(section.Settings.Cast<SettingElement>(), s =>
                        Assert.True(settings.GetProperty(s.Name)?.IsDefined(group.Item2, false), section.SectionInformation.Name + "." + s.Name));
                }
            }

            // As the update centre reads them (ApplicationSettingsService registers these two).
            var hosts = (ClientSettingsSection)configuration.GetSection("userSettings/LANBEREL.Infrastructure.DAL.Properties.Settings");
            // ValueXml is the setting's value element, so InnerText is the host name as written.
            Assert.Equal("localhost", hosts.Settings.Get("UpdateServerHost").Value.ValueXml.InnerText);
            Assert.Equal("localhost", hosts.Settings.Get("UpdateServerAlternativeHost").Value.ValueXml.InnerText);
        }

        [Fact]
        public void TheProgramsLog_GoesToTheRollingFileOfTheFile_FromInfoUp()
        {
            var log = new Log4NetLoggerFacade();
            var marker = Guid.NewGuid().ToString();
            // Both messages carry the same marker, so the file's lines can be matched to them.
            log.Log("debug " + marker, Category.Debug, Priority.Low);
            log.Log("info " + marker, Category.Info, Priority.Medium);

            var appender = Logger.Repository.GetAppenders().OfType<RollingFileAppender>().Single();
            Assert.Equal("RollingFile", appender.Name);
            // The file name is LANBEREL, the process id in brackets, then today's date as
            // yyyy.MM.dd and ".log"; for example, process 4242 writes to
            // LANBEREL[4242].<date>.log.
            Assert.EndsWith("LANBEREL[" + System.Diagnostics.Process.GetCurrentProcess().Id + "]." + DateTime.Today.ToString("yyyy.MM.dd") + ".log", appender.File);
            Assert.Equal(Path.GetDirectoryName(appender.File), log.GetPathToLogs());
            // Exactly one marked line means the Debug message was filtered out while the Info
            // message was written.
            var lines = System.IO.File.ReadAllLines(appender.File).Where(l => l.Contains(marker)).ToList();
            Assert.Single(lines);
            Assert.Contains(" INFO ", lines[0]);
        }
    }
}
