using TORDALOR.Net.MIME;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Syridex.DAL;
using LANBEREL.Syridex.LogicLayer.CryptoEngine;
using LANBEREL.Syridex.LogicLayer.DocumentExchange.Configuration;
using LANBEREL.Syridex.LogicLayer.Services;

namespace LANBEREL.Syridex.LogicLayer.Entities.Transaction.MimeBuild
{
    /// <summary>
    /// Построитель пакетов СЭД
    /// </summary>
    public class CommonMimeBuilder : MimeBuilder
    {
        /// <summary>
        /// All dependencies go straight to the base builder; this class keeps no state of its own.
        /// </summary>
        public CommonMimeBuilder(ISyridexDalFacade dalFacade, ISyridexSettingsService settingsService, IExchangeConfiguration exchangeConfig, IWcfFactory wcfFactory)
            : base(dalFacade, settingsService, exchangeConfig, wcfFactory)
        {

        }


        protected override Mime InnerBuildMime(Mime Mime)
        {
            // Returns the same Mime instance unchanged, so ordinary exchange packages get no extra
            // content.
            return Mime;
        }
    }
}
