using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.LogicLayer
{
    /// <summary>
    /// Определяет статус отчетности по состоянию обмена.
    /// </summary>
    public interface IDocumentStatusDetector
    {
        /// <summary>
        /// Возвращает статус отчетности для обмена.
        /// </summary>
        StatementStatus Get(IDocumentExchange exchange);
    }
}
