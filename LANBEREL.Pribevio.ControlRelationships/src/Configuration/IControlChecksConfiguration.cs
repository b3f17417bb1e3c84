using LANBEREL.Pribevio.ControlRelationships.Checks;
using System.Collections.Generic;

namespace LANBEREL.Pribevio.ControlRelationships.Configuration
{
    /// <summary>
    /// Checks are keyed by both document type and version, so a check for one version does not
    /// apply to another.
    /// </summary>
    public interface IControlChecksConfiguration
    {
        /// <summary>
        /// Проверяет наличие/отсутствие проверки для указанного документа указанной версии
        /// </summary>
        /// <param name="documentType">
        /// Тип документа, проверку которого необходимо осуществить.
        /// </param>
        bool HasCheckFor(string documentType, string version);
        /// <summary>
        /// Получает список проверок для указанного документа указанной версии.
        /// </summary>
        IEnumerable<IDocumentCheck> GetDeclarationChecks(string documentType, string version);
    }
}
