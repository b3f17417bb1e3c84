/*
 * Creates the three check strategies that TaxTalmetraService chains together. Each one gets only
 * the constructor dependencies it uses, and every call returns a new instance, so strategies are
 * not shared between checks.
 */
using LANBEREL.TalmetraCheck;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.FormInfrastructure.TALMETRA.Entities.InCodeChecks;
using LANBEREL.TalmetraCore;
using System.IO;

namespace LANBEREL.Tax.FormInfrastructure.TALMETRA.Entities
{
    public class TaxCheckStrategyFactory : ITaxCheckStrategyFactory
    {
        private ITalmetraEntitiesFactory _talmetraEntitiesFactory;
        private ITalmetraValidatingReaderFactory _talmetraReaderFactory;
        private readonly ISearchParamEngineService _searchParamEngineService;

        public TaxCheckStrategyFactory(ITalmetraEntitiesFactory talmetraEntitiesFactory, ITalmetraValidatingReaderFactory talmetraReaderFactory, ISearchParamEngineService searchParamEngineService)
        {
            _talmetraEntitiesFactory = talmetraEntitiesFactory;
            _talmetraReaderFactory = talmetraReaderFactory;
            _searchParamEngineService = searchParamEngineService;
        }

        /// <summary>
        /// The schema stream is passed on each call because it depends on the detected form, unlike
        /// the constructor dependencies.
        /// </summary>
        public ICheckStrategy CreateXsdCheckStrategy(Stream xsdData)
        {
            return new TaxByXsdCheckStartegy(xsdData, _talmetraEntitiesFactory, _talmetraReaderFactory);
        }

        public ICheckStrategy CreateEtalonCheckStrategy()
        {
            return new ByEtalonCheckStrategy(_talmetraEntitiesFactory);
        }

        /// <summary>
        /// The in-code strategy needs only the search-parameter service, which it uses to read the
        /// document identifier.
        /// </summary>
        public ICheckStrategy CreateInCodeCheckStrategy()
        {
            return new InCodeCheckStrategy(_searchParamEngineService);
        }
    }
}
