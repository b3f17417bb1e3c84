using System.Collections.Generic;
using LANBEREL.Pfr.FormInfrastructure.Talmetra;
using LANBEREL.Pfr.FormInfrastructure.Parsing;

namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Factory of checkers for parsed documents; one document may be given several checkers, or
    /// none at all.
    /// </summary>
    public interface IDocumentCheckerFactory
    {
        /// <summary>
        /// Метод получения контролера документа
        /// </summary>
        /// <param name="parsingData"></param>
        /// <returns>Контролер документа</returns>
        IEnumerable<IChecker> GetChecker(IPFRDocParsingData parsingData);
    }
}
