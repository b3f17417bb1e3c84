using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Сервис получения информации о документе
    /// </summary>
    public interface IDocumentSummaryService
    {
        /// <summary>
        /// Получить краткие сведения о документе.
        /// </summary>
        /// <param name="document"> Документ, информацию о котором нужно вернуть</param>
        /// <returns>Объект с краткими сведениями о документе</returns>
        IDocumentInfo GetInfoAbout(IDocument document);
    }
}
