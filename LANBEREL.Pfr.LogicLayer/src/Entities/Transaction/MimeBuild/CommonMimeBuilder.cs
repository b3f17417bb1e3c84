/*
 * Builds document exchange packages by adding nothing of its own: the inner build hook returns the
 * MIME message it receives unchanged.
 */
using TORDALOR.Net.MIME;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.LogicLayer.DocumentExchange.Configuration;
using LANBEREL.Pfr.LogicLayer.Services;

namespace LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild
{
    /// <summary>
    /// Построитель пакетов СЭД
    /// </summary>
    public class CommonMimeBuilder : MimeBuilder
    {
        /// <summary>
        /// All four dependencies go straight to the base constructor; this class keeps no state of
        /// its own.
        /// </summary>
        public CommonMimeBuilder(IPfrDalFacade dalFacade, IPfrSettingsService settingsService, IExchangeConfiguration exchangeConfig, IWcfFactory wcfFactory)
            : base(dalFacade, settingsService, exchangeConfig, wcfFactory)
        {

        }


        /// <summary>
        /// Returns the same instance it was given, not a copy.
        /// </summary>
        protected override Mime InnerBuildMime(Mime Mime)
        {
            return Mime;
        }
    }
}
