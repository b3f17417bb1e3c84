/*
 * Chooses the processor for a queue item by parsing its content as MIME and switching on the main
 * entity's subject. Every processor receives the shared services held here, and only the
 * incentive-payments processor also receives the GOST crypto service.
 */
using TORDALOR.Net;
using TORDALOR.Net.MIME;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Entities.Document;
using LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Repository;
using GostCryptography.Services;

namespace LANBEREL.Pribevio.LogicLayer.Entities.ProcessingQueueItem.Processors
{
	public class MessageProcessorFactory : IMessageProcessorFactory
	{
		private readonly ICorrectorFactory _correctorFactory;
		private readonly IPribevioSettingsService _settingsService;
		private readonly IExchangeStatusService _statusUpdateService;
		private readonly IPribevioReportingStatisticRepository _reportingStatistic;
		private readonly IPribevioDalFacade _dalFacade;
		private readonly IGostCryptoService _gostCryptoService;

		public MessageProcessorFactory(IPribevioDalFacade dalFacade, ICorrectorFactory correctorFactory, IPribevioSettingsService settingsService, IExchangeStatusService statusUpdateService, IPribevioReportingStatisticRepository reportingStatistic, IGostCryptoService gostCryptoService)
		{
			_dalFacade = dalFacade;
			_correctorFactory = correctorFactory;
			_settingsService = settingsService;
			_statusUpdateService = statusUpdateService;
			_reportingStatistic = reportingStatistic;
			_gostCryptoService = gostCryptoService;
		}

		/// <summary>
		/// Matching is exact and case-sensitive: "error.txt", "povedResultMessage.txt" and
		/// "IncentivePaymentsResultMessage.txt" select their processors, and every other subject,
		/// including null, falls through to SuccessProtocolProcessor.
		/// </summary>
		public IMessageProcessor GetProcessor(IProcessingQueueItem item)
		{
			// The content is rewound before parsing so the whole message is read, and again
			// afterwards so later readers start at the beginning.
			item.Content.Position = 0;
			var envelope = Mime.Parse(item.Content);
			item.Content.Position = 0;
			switch(envelope.MainEntity.Subject)
			{
				case "error.txt":
					return new ErrorProtocolProcessor(item, envelope, _correctorFactory, _dalFacade, _settingsService, _statusUpdateService, _reportingStatistic);
				case "povedResultMessage.txt":
					return new PovedProcessor(item, envelope, _correctorFactory, _dalFacade, _settingsService, _statusUpdateService, _reportingStatistic);
				case "IncentivePaymentsResultMessage.txt":
					return new IncentivePaymentsRegistryProcessor(item, envelope, _correctorFactory, _dalFacade, _settingsService, _statusUpdateService, _reportingStatistic, _gostCryptoService);
				default:
					return new SuccessProtocolProcessor(item, envelope, _correctorFactory, _dalFacade, _settingsService, _statusUpdateService, _reportingStatistic);
			}
		}

	}
}
