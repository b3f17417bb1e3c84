/*
 * Exposes tax-module settings from two sources. Some values come straight from the local
 * Properties settings: the forms directory, the maximum NDS group size and the tree group mode.
 * Others are read and written through the base service's GetSetting and SaveSetting under "inf:"
 * and "tax:" keys. Defaults and user-editable settings are registered in overrides of base hooks.
 * A static constructor migrates local settings from a previous configuration when NeedUpgrade is
 * set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Сервис настроек налогового модуля
    /// </summary>
    public class TaxSettingsService : ApplicationSettingsService, ITaxSettingsService
    {
        /// <summary>
        /// Runs once per process before the type is first used; Upgrade pulls values from the
        /// previous user configuration.
        /// </summary>
        static TaxSettingsService()
        {
            if (LogicLayer.Properties.Settings.Default.NeedUpgrade)
            {
                try
                {
                    LogicLayer.Properties.Settings.Default.Upgrade();
                    // Clearing and saving the flag prevents repeating the upgrade; if Upgrade or
                    // Save throws, the exception is swallowed and the stored flag stays set, so a
                    // later start tries again.
                    LogicLayer.Properties.Settings.Default.NeedUpgrade = false;
                    LogicLayer.Properties.Settings.Default.Save();
                }
                catch
                {
                }
            }
        }

        public TaxSettingsService(IInfrastructureUoWService dataService, IInfrastructureDalFacade facade, Dictionary<System.Type, Object> settingsConverters)
            :base(dataService, facade, settingsConverters)
        {
        }

        /// <summary>
        /// Возвращает область действия настроек
        /// </summary>
        protected override SettingsScope SettingsScope
        {
            get
            {
                return SettingsScope.Tax;
            }
        }

        #region Общие настройки

        /// <summary>
        /// Начальный пусть для выбора папок хранилища
        /// </summary>
        public string StorageDirectoryDefaultPath
        {
            get
            {
                // Read from local application settings rather than through GetSetting.
                return LogicLayer.Properties.Settings.Default.FormsDir;
            }
        }

        public string PrintTemplatesDirectoryPath
        {
            // Example: a database directory "D:\Db" combined with forms directory "Forms" gives
            // "D:\Db\Forms\PDF417-Templates".
            get
            {
                // Директория шаблонов для PDF-417 определена неявно
                // Является вложенной папкой обменных файлов ПФС
                // Namespace : {DatabaseDirrectoryPath}\{StorageDirectoryDefaultPath}\PDF417-Templates
                return Path.Combine(GetSetting<string>("inf:DatabaseDirrectoryPath").CombinePath(StorageDirectoryDefaultPath), "PDF417-Templates");
            }
        }

        /// <summary>
        /// Возвращает DNS-имя сервера отправки и получения данных
        /// </summary>
        public string SosServerHost
        {
            get
            {
                return GetSetting<string>("inf:SosServerHost");
            }
        }

        /// <summary>
        /// Возвращает порт сервера отправки и получения данный
        /// </summary>
        public int SosServerPort
        {
            get
            {
                return GetSetting<Int32>("inf:SosServerPort");
            }
        }

        /// <summary>
        /// сервер обработки логов в Новосибирске
        /// </summary>
        public string SosServerAlternativeHost
        {
            get
            {
                return GetSetting<string>("inf:SosServerAlternativeHost");
            }
        }

        /// <summary>
        /// порт Новосибирска
        /// </summary>
        public int SosServerAlternativePort
        {
            get
            {
                return GetSetting<Int32>("inf:SosServerAlternativePort");
            }
        }

        #endregion

        #region Доставка почтой

        /// <summary>
        /// Возвращает или задает информацию о почтовых реквизитах налоговых органов
        /// </summary>
        public TaxDepartmentsMailInfo TaxDepartmentsMailInfo {
            get
            {
                return GetSetting<TaxDepartmentsMailInfo>("tax:TaxDepartmentsMailInfo");
            }
            // Persists under the same key that InitDefaultSettings seeds with an empty
            // TaxDepartmentsMailInfo.
            set
            {
                SaveSetting<TaxDepartmentsMailInfo>("tax:TaxDepartmentsMailInfo", value);
            }
        }

        #endregion

        #region Регистрация деклараций НДС для применения спецрежимов

        public bool VGTRKKOPMark
        {
            get { return GetSetting<bool>("tax:VGTRKKOPMark"); }
        }

        #endregion

        /// <summary>
        /// Seeds fallback values: both post-server WCF ports are 80 and the reporting config
        /// version is new Version().ToString(), which is "0.0". The Ion Online address and subject
        /// lists start empty.
        /// </summary>
        protected override void InitDefaultSettings()
        {            
            RegistrateDefaulValueSetting("inf:PostServerHost", "zendatra.post-server.example");
            RegistrateDefaulValueSetting("inf:PostServerWcfPort", 80);
            RegistrateDefaulValueSetting("inf:PostServerAlternativeHost", "zendatra2.post-server.example");
            RegistrateDefaulValueSetting("inf:PostServerWcfAlternativePort", 80);
            RegistrateDefaulValueSetting("tax:ReportingDataManageConfigVersion", new Version().ToString());

            RegistrateDefaulValueSetting("tax:TaxDepartmentsMailInfo", new TaxDepartmentsMailInfo());
            RegistrateDefaulValueSetting("tax:HideDistributions", false);

            RegistrateDefaulValueSetting("tax:InventoryAttachmentSignMode", 1);
            // ИОН ОН: "регион=хост:порт" через ";" и субъекты сертификатов проверки ответов через ";".
            RegistrateDefaulValueSetting("tax:IonOnlineAddresses", string.Empty);
            RegistrateDefaulValueSetting("tax:IonOnlineCertificateSubjects", string.Empty);
        }
            
        /// <summary>
        /// Each user setting is registered with its current local value and a callback that writes
        /// the new value back and saves immediately, so every change persists on its own.
        /// </summary>
        protected override void InitUserSettintgs()
        {
            RegistrateUserSetting("tax:MaxNdsGroupSizeMB", Tax.LogicLayer.Properties.Settings.Default.MaxNdsGroupSizeMB,
                                  (v) =>
                                  {
                                      Tax.LogicLayer.Properties.Settings.Default.MaxNdsGroupSizeMB = v;
                                      Tax.LogicLayer.Properties.Settings.Default.Save();
                                  }
                                  );

            this.RegistrateUserSetting("tax:TreeGroupMode", Tax.LogicLayer.Properties.Settings.Default.TreeGroupMode,
                              (v) =>
                              {
                                  Tax.LogicLayer.Properties.Settings.Default.TreeGroupMode = v;
                                  Tax.LogicLayer.Properties.Settings.Default.Save();
                              }
                              );
        }
    }
}
