/*
 * Chooses which MIME builder assembles an exchange package. One overload decides from a dictionary
 * of document-flow parameters, and the other decides from an existing exchange. Every builder it
 * creates gets the same four dependencies held by the factory. Within each overload the checks run
 * in a fixed order, and the first one that matches decides the builder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.DocFlow.Enums;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.DocumentExchange.Configuration;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.WorkWithDocuments;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Utility;

namespace LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild
{
	public class TransactionMimeBuilderFactory : ITransactionMimeBuilderFactory
	{
		public TransactionMimeBuilderFactory(IPfrDalFacade dalFacade, IPfrSettingsService settingsService,
			IExchangeConfiguration exchangeConfig, IWcfFactory wcfFactory)
		{
			_dalFacade = dalFacade;
			_settingsService = settingsService;
			_exchangeConfig = exchangeConfig;
			_wcfFactory = wcfFactory;
		}

		protected IPfrDalFacade _dalFacade;
		protected IPfrSettingsService _settingsService;
		protected IExchangeConfiguration _exchangeConfig;
        protected IWcfFactory _wcfFactory;

		public IExchangeMimeBuilder CreateMimeBuilder(Dictionary<AdditionalDocFlowParams, object> commonExchangeData)
		{
			object obj;
			// A special-letter builder is used only when the key is present and its value is a
			// PFRLetterKind. A missing key or a value of another type falls through to the common
			// builder.
			if (commonExchangeData.TryGetValue(AdditionalDocFlowParams.PFRLetterKind, out obj) && obj is PFRLetterKind)
			{
				return new SpecialLetterMimeBuilder((PFRLetterKind)obj, _dalFacade, _settingsService, _exchangeConfig, _wcfFactory);
			}
			return new CommonMimeBuilder(_dalFacade, _settingsService, _exchangeConfig, _wcfFactory);
		}

		/// <summary>
		/// Checks in order: EDO type, then each flag. An exchange with both IsEVDLayout and
		/// IsPensionAssignment set gets the LayotEDV builder, because that flag is tested first.
		/// </summary>
		public IExchangeMimeBuilder CreateMimeBuilder(IDocumentExchange exchange, ITransaction transaction)
		{
            //EDO - либо отправлять пакет в ЭДО-формате, либо нет
            if (exchange.Type == ExchangeType.EDO)
                return new EDOMimeBuilder(_dalFacade, _settingsService, _exchangeConfig, _wcfFactory, exchange.ExchangeID);
            
			if (exchange.IsEVDLayout)
			{
				return new SpecialLetterMimeBuilder(PFRLetterKind.LayotEDV, _dalFacade, _settingsService, _exchangeConfig, _wcfFactory);
			}
			if (exchange.IsConcessionalProfessions)
			{
				return new SpecialLetterMimeBuilder(PFRLetterKind.ConcessionalProfessions, _dalFacade, _settingsService, _exchangeConfig, _wcfFactory);
			}
			if (exchange.IsPensionAssignment)
			{
				return new SpecialLetterMimeBuilder(PFRLetterKind.PensionAssignment, _dalFacade, _settingsService, _exchangeConfig, _wcfFactory);
			}
			if (exchange.IsWorkerStateRequest)
			{
				return new SpecialLetterMimeBuilder(PFRLetterKind.WorkerStateRequest, _dalFacade, _settingsService, _exchangeConfig, _wcfFactory);
			}
			if (exchange.IsInformationCollectionForm)
			{
				// Takes the first InformationCollectionForm item whose DocumentType matches a
				// document in any transaction, so the order of Items breaks ties. If nothing
				// matches, First throws InvalidOperationException.
				return new SpecialLetterMimeBuilder(InformationCollectionForm.Items
                                                            .First(f => exchange.Transactions.SelectMany(t => t.Documents).Any(d => d.DocumentType == f.DocumentType))
                                                            .LetterKind,
						_dalFacade, _settingsService, _exchangeConfig, _wcfFactory);
			}
			// Used when the exchange is not EDO and none of the flags above is set.
			return new CommonMimeBuilder(_dalFacade, _settingsService, _exchangeConfig, _wcfFactory);
		}
	}
}
