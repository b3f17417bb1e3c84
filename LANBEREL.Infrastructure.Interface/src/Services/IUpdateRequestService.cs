using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Services
{
    /// <summary>
    /// Сервис создания запросов на обновление
    /// </summary>
    public interface IUpdateRequestService
    {
        /// <summary>
        /// Создаёт запрос на обновление
        /// </summary>
        /// <param name="mode">Режим обновления</param>
        /// <returns>Метод вернёт результат обновления, состоящий из перечня запросов</returns>
        IGetUpdateRequestResult RequestSet(UpdateMode mode);
    }
}
