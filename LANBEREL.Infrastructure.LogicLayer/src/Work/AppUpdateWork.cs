/*
 * Asks the update service whether a newer release of the running product exists and, if so, shows
 * an update notification; it also keeps a stored critical-version setting current. InnerExecute
 * wraps UpdateApplication, so any failure is logged and shown to the user instead of propagating.
 * The whole check is skipped when the product has no RTM version.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Work
{
    using System;
    using System.Reflection;
    using System.ServiceModel;
    using Microsoft.Practices.Prism.Logging;
    using TORDALOR.UpdateServiceProxy;
    using TORDALOR.UpdateServiceProxy.UpdateServiceReference;
    using TORDALOR.Utility.Misc;
    using LANBEREL.Infrastructure.DAL.Services;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Infrastructure.Interface.Enums;
    using LANBEREL.Infrastructure.Interface.Services;
    using LANBEREL.Infrastructure.Interface.Utility;
    using Text = LANBEREL.Resources.Infrastructure.Text;

    /// <summary>
    /// Обновление приложения
    /// </summary>
    internal class AppUpdateWork : BaseWork
    {
        private IApplicationSettingsService _settingsService;
        private IWcfFactory _wcfFactory;
        private ProductInfo _productInfo;
        private ILoggerFacade _logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="AppUpdateWork"/> class.
        /// </summary>
        /// <param name="settingsService">The settings service.</param>
        /// <param name="wcfFactory">The WCF factory.</param>
        /// <param name="logger">The logger.</param>
        public AppUpdateWork(IApplicationSettingsService settingsService, IWcfFactory wcfFactory, ILoggerFacade logger)
        {
            _settingsService = settingsService;
            _wcfFactory = wcfFactory;
            var entryAssembly = Assembly.GetEntryAssembly();
            // GetEntryAssembly returns null when there is no managed entry point, so the version
            // is then taken from this class's own assembly.
            _productInfo = entryAssembly != null ? new ProductInfo(entryAssembly) : new ProductInfo(typeof(AppUpdateWork));
            _logger = logger;
        }

        /// <summary>
        /// Внутреннее исполнение действия.
        /// </summary>
        /// <param name="notifierFactory">Фабрика уведомлений.</param>
        protected override void InnerExecute(INotifyIconBuilderFactory notifierFactory)
        {
            // Without an RTM version there is nothing to compare against, so no service call is
            // made and no notification is shown.
            if (_productInfo.RTMVersion == null)
            {
                return;
            }

            try
            {
                UpdateApplication(notifierFactory);
            }
            catch (Exception ex)
            {
                // Only the message is logged, not the stack trace, and the same text is shown to
                // the user.
                _logger.Log(ex.Message, Category.Exception, Priority.High);
                notifierFactory.CreateNotifyBuilder()
                    .Status(NotifyIconStatus.UserResponsibility)
                    .Message(ex.Message)
                    .Notify();
            }
        }

        private void UpdateApplication(INotifyIconBuilderFactory notifierFactory)
        {
            // The using block disposes the proxy wrapper even if a call below throws.
            using (var loader = _wcfFactory.CreateUpdateServiceProxy())
            {
                loader.Proxy.Open();
                UpdateInfo updInfo = loader.Proxy.GetUpdateInfoRTM("SPS.Client4", _productInfo.RTMVersion);
                string criticalVersion;
                // The cached critical version is refetched and saved when it is missing or older
                // than the running version. For example, stored 1.2 with running 1.3 is refreshed,
                // while stored 1.4 is kept. A malformed stored value makes new Version throw,
                // which lands in the catch in InnerExecute.
                criticalVersion = _settingsService.GetSetting<string>("inf:CriticalVersion");
                if (string.IsNullOrEmpty(criticalVersion) || new Version(criticalVersion) < _productInfo.RTMVersion)
                {
                    criticalVersion = loader.Proxy.GetCriticalVersion("SPS.Client4.CriticalVersion");
                    _settingsService.SaveSetting<string>("inf:CriticalVersion", criticalVersion);
                }

                // Only a strictly newer version triggers the notification; an equal or older one
                // ends the check silently.
                if (updInfo.Version > _productInfo.RTMVersion)
                {
                    notifierFactory.CreateNotifyBuilder()
                        .Status(NotifyIconStatus.Update)
                        .Message(Text.AppUpdate_HasNew)
                        .Notify();
                }
            }
        }
    }
}
