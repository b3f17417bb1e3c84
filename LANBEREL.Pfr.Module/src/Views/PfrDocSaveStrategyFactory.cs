/*
 * Maps each form ViewMode to a save strategy and passes each strategy only the services it
 * receives. Only the create strategy gets the connection and the exchange builder factory, since
 * it must make a new exchange. The edit and generate strategies work on existing data through the
 * DAL facade, the check service, document info and parsing.
 */
using LANBEREL.FormInfrastructure;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Parsing;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pfr.LogicLayer.Services;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Выбирает способ сохранения документа по режиму формы: новый документ создаёт обмен,
    /// редактирование обновляет обмен документа, формирование кладёт документ в транзакцию обмена,
    /// просмотр ничего не сохраняет.
    /// </summary>
    public class PfrDocSaveStrategyFactory : IPfrDocSaveStrategyFactory
    {
        private readonly IPfrDalFacade _dalFacade;
        private readonly IExchangeBuilderFactory _exchangeFactory;
        private readonly IDocumentInfoFactory _docInfoFactory;
        private readonly IDocumentParsingService _parsingService;
        private readonly IDocumentCheckService _documentCheckService;

        public PfrDocSaveStrategyFactory(IPfrDalFacade dalFacade, IExchangeBuilderFactory exchangeFactory,
            IDocumentInfoFactory docInfoFactory, IDocumentParsingService parsingService, IDocumentCheckService documentCheckService)
        {
            _dalFacade = dalFacade;
            _exchangeFactory = exchangeFactory;
            _docInfoFactory = docInfoFactory;
            _parsingService = parsingService;
            _documentCheckService = documentCheckService;
        }

        public IPfrDocSaveStrategy GetStrategy(IConnection connection, ViewMode mode)
        {
            switch (mode)
            {
                // Copy is saved like a new document, so a copied form gets its own new exchange.
                case ViewMode.New:
                case ViewMode.Create:
                case ViewMode.CreateNew:
                case ViewMode.AddNew:
                case ViewMode.Copy:
                    return new CreateDocSaveStrategy(connection, _dalFacade, _exchangeFactory, _docInfoFactory, _parsingService, _documentCheckService);
                // Opening, opening with errors and adding a version all save through the edit
                // strategy, and the connection argument is ignored for them.
                case ViewMode.Edit:
                case ViewMode.Open:
                case ViewMode.OpenWithErrors:
                case ViewMode.AddVersion:
                    return new EditDocSaveStrategy(_dalFacade, _documentCheckService, _docInfoFactory, _parsingService);
                case ViewMode.GenerateNew:
                    return new GenerateNewDocSaveStrategy(_dalFacade, _documentCheckService, _docInfoFactory, _parsingService);
                // Any other mode value falls back to the strategy that saves nothing.
                default:
                    return new ViewDocSaveStrategy();
            }
        }
    }
}
