using LANBEREL.Utility.Interactions;

namespace LANBEREL.Infrastructure.Interface.Services
{
    /// <summary>
    /// Сервис создания контейнеров для запросов содержимого.
    /// </summary>
    public interface IHostContentFactory
    {
        /// <summary>
        /// Создаёт новый контейнер.
        /// </summary>
        /// <returns></returns>
        BaseCanCloseContent CreateHost();

        /// <summary>
        /// keepAlive is passed to the container and controls whether it survives being closed.
        /// </summary>
        BaseCanCloseContent CreateHost(bool keepAlive);

    }
}
