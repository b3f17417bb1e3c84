using System.IO;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Сервис вставки в протокол ПВМС, ПВМК аналитической информации.
    /// </summary>
    public interface IReportingDataAdder
    {
        /// <summary>
        /// Получить документ с учетом измененных или добавленных данных.
        /// </summary>
        /// <param name="documentContent">Исходное содержимое.</param>
        /// <param name="isDynamicAdded">Признак того, что данные были добавлены.</param>
        /// <returns>Новое содержимое.</returns>
        Stream GetModifiedContent(Stream documentContent, out bool isDynamicAdded);
    }
}
