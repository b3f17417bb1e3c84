/*
 * Builds strategies that check data against an XSD schema and passes each one the two factories
 * this object received at construction.
 */
using System.IO;
using LANBEREL.TalmetraCore;

namespace LANBEREL.TalmetraCheck
{
    /// <summary>
    /// Creates a new strategy on every call, so checks share no state.
    /// </summary>
    public class CheckStrategyFactory : ICheckStrategyFactory
    {
        private readonly ITalmetraEntitiesFactory _talmetraEntitiesFactory;
        private readonly ITalmetraValidatingReaderFactory _talmetraReaderFactory;

        public CheckStrategyFactory(ITalmetraEntitiesFactory talmetraEntitiesFactory, ITalmetraValidatingReaderFactory talmetraReaderFactory)
        {
            _talmetraEntitiesFactory = talmetraEntitiesFactory;
            _talmetraReaderFactory = talmetraReaderFactory;
        }

        public ICheckStrategy CreateXsdCheckStrategy(Stream xsdData)
        {
            // The schema stream is handed over as given, without being read or copied here, and
            // each call returns a separate strategy over the same two factories.
            return new ByXsdCheckStartegy(xsdData, _talmetraEntitiesFactory, _talmetraReaderFactory);
        }
    }
}
