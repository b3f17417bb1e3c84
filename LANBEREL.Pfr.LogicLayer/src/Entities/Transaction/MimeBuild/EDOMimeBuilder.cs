/*
 * Specializes the shared MIME construction for document-exchange messages: after the base builder
 * sets the common headers and attachment, it tags the main entity with the fixed type "EDO" and
 * with the exchange identifier given at construction.
 */
using TORDALOR.Net.MIME;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.DocumentExchange.Configuration;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild
{
	/// <summary>
	/// Класс для создания сообдения с документом ЭДО
	/// </summary>
	public class EDOMimeBuilder : MimeBuilder
	{
		protected readonly string _exchangeIdentifier;

        public EDOMimeBuilder(IPfrDalFacade dalFacade, IPfrSettingsService settingsService, 
            IExchangeConfiguration exchangeConfig, IWcfFactory wcfFactory,
            string exchangeIdentifier) : base(dalFacade, settingsService, exchangeConfig,wcfFactory)
		{
			_exchangeIdentifier = exchangeIdentifier;
			
		}


		/// <summary>
		/// Called from MimeBuilder.BuildMime before serialization, so both headers set here reach
		/// transaction.MimeContent.
		/// </summary>
		protected override Mime InnerBuildMime(Mime Mime)
		{
			Mime.MainEntity.XTaxType = "EDO";
            Mime.MainEntity.XMessageID = _exchangeIdentifier;


			return Mime;
		}
	}
}
