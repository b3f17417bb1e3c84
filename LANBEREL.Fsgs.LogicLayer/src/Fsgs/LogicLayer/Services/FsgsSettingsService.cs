/*
 * Holds the application settings for the FSGS scope. A static constructor carries user settings
 * over from an earlier install once, when the NeedUpgrade flag is set. InitDefaultSettings
 * registers a default for each fsgs: key; the base ApplicationSettingsService is given the data
 * service, facade and converters. Server host and port properties read the stored values through
 * GetSetting on each access. Other properties compute or fix their values here.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.LogicLayer.Properties;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.LogicLayer.Services
{
    public class FsgsSettingsService : ApplicationSettingsService, IFsgsSettingsService
    {
        /// <summary>
        /// Runs once per AppDomain, before the first use of the type. If Upgrade or Save throws,
        /// the error is dropped and NeedUpgrade stays true, so the upgrade is tried again on the
        /// next start.
        /// </summary>
        static FsgsSettingsService()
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
                {
                }
            }
        }

        public FsgsSettingsService(IInfrastructureUoWService dataService, IInfrastructureDalFacade facade, Dictionary<Type, object> settingsConverters) : base(dataService, facade, settingsConverters)
        {
        }

        /// <summary>
        /// Keeps these settings apart from those of other scopes.
        /// </summary>
        protected override SettingsScope SettingsScope
        {
            get { return SettingsScope.FSGS; }
        }

        protected override void InitDefaultSettings()
        {
            // The type argument is written out here; the other calls infer it from the default
            // value.
            RegistrateDefaulValueSetting<string>("fsgs:PostServerName", "TEST");

            RegistrateDefaulValueSetting("fsgs:AskConfirmationOnSigning", true);

            RegistrateDefaulValueSetting("fsgs:CheckConnectionOnCreateOrSendPackage", true);

            // The default is computed when defaults are registered. It therefore depends on
            // inf:DatabaseDirrectoryPath being readable at that point.
            RegistrateDefaulValueSetting("fsgs:MetaFormTemplatesPath", FsgsDefaultTemplatesDir);

            RegistrateDefaulValueSetting("fsgs:FsgsServerHost", "stat-gateway.example");
            RegistrateDefaulValueSetting("fsgs:FsgsServerPort", 80);
            RegistrateDefaulValueSetting("fsgs:FsgsServerAlternativeHost", "stat-gateway2.example");
            RegistrateDefaulValueSetting("fsgs:FsgsServerAlternativePort", 80);
            RegistrateDefaulValueSetting("fsgs:FsgsServerEMail", " reports@stat-gateway.example");
            RegistrateDefaulValueSetting("fsgs:FsgsCertificate", string.Empty);
            RegistrateDefaulValueSetting("fsgs:FsgsServerName", "POST-OPERATOR");

            RegistrateDefaulValueSetting("fsgs:UseConnectionLocks", true);
            // Both modes default to 0.
            RegistrateDefaulValueSetting<int>("fsgs:ReportingPeriodMode", 0);
            RegistrateDefaulValueSetting<int>("fsgs:TreeGroupMode", 0);
        }

        protected override void InitUserSettintgs() { }

        /// <summary>
        /// Joins the database directory setting with the TemplatesDir value from Settings. For
        /// example, a database directory "D:\Db" with TemplatesDir "Templates" gives
        /// "D:\Db\Templates", assuming CombinePath joins like Path.Combine. It is virtual, so a
        /// subclass can point it elsewhere.
        /// </summary>
        public virtual string FsgsDefaultTemplatesDir
        {
            get
            {
                return GetSetting<string>("inf:DatabaseDirrectoryPath").
                    CombinePath(Settings.Default.TemplatesDir);
            }
        }

        /// <summary>
        /// Returns a constant that is not read from settings.
        /// </summary>
        public string PostServerName
        {
            get { return "TEST"; }
        }

        /// <summary>
        /// Returns a constant that is not read from settings.
        /// </summary>
        public bool UseConnectionLocks
        {
           get { return true;}
        }

        /// <summary>
        /// Used with the alternative host and port further down to open the info client in
        /// PostServerUpdateService.
        /// </summary>
        public string ServerHost
        {
            get { return GetSetting<string>("fsgs:FsgsServerHost"); }
        }

        public int ServerPort
        {
            get { return GetSetting<int>("fsgs:FsgsServerPort"); }
        }
        public string ServerAlternativeHost
        {
            get { return GetSetting<string>("fsgs:FsgsServerAlternativeHost"); }
        }
        public int ServerAlternativePort
        {
            get { return GetSetting<int>("fsgs:FsgsServerAlternativePort"); }
        }
    }
}
