/*
 * Reacts to a successful document import by asking for the tree counters to be recounted. Inside a
 * unit-of-work scope it finds the imported document by identifier, follows it to its connection
 * and from there to the company. It then publishes RecalcTreeCounters with that company.
 */
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Fsgs.Module.EventHandlers
{
	public class DocumentImportSuccessEventHandler : IPracticesEventHandler<DocumentImportSuccessEvent>
	{
		private IEventAggregator _eventAggregator;
		private IFsgsUoWService _uowService;
		private IFsgsDalFacade _dalFacade;

		public DocumentImportSuccessEventHandler(
			IEventAggregator eventAggregator,
			IFsgsUoWService uowService,
			IFsgsDalFacade dalFacade)
		{
			_eventAggregator = eventAggregator;
			_uowService = uowService;
			_dalFacade = dalFacade;
		}

		public void Handle(DocumentImportSuccessEvent parameter)
		{
			// Imports that belong to other modules, or that carry no module at all, are ignored.
			if (parameter.ImportedDocInfo.Module.HasValue
				&& parameter.ImportedDocInfo.Module.Value == ModuleType.Fsgs)
			{
				using (var scope = _uowService.GetScope())
				{
					var docRepo = _dalFacade.Repositories.DocumentRepository;
					// The identifier is the one formed from the import activity, and TakeCount 1
					// limits the query to a single match; if no document matches, nothing is
					// published.
					var doc = docRepo.Query(new FsgsDocumentQueryParam
												{
													Identifier = parameter.ImportedDocInfo.ImportActivity.GetFormedDocumentIdentifier().ToString(),
													TakeCount = 1
												}).FirstOrDefault();
					if (doc == null)
						return;

					var connectionRepo = _dalFacade.Repositories.ConnectionRepository;
					// With projects the found connection onto its Company, and that company is the
					// ICompany payload published below; a missing connection or company stops the
					// handler.
					var conn = connectionRepo.Query(new FsgsConnectionQueryParam
														{
															Identifier = doc.RelatedConnectionIdentifier.ToString()
														}).FirstOrDefault()
								  .With(x => x.Company);
					if (conn == null)
						return;

					// После копирования документа пересчитываем счетчики
					_eventAggregator.GetEvent<RecalcTreeCounters>().Publish(conn);
				}
			}
		}
	}
}
