using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Интерфейс сервиса настроек модуля ПФР
    /// </summary>
    public interface IPfrSettingsService: IApplicationSettingsService
    {
        /// <summary>
        /// Хост сервера по умолчанию для синхронизации
        /// </summary>
        string PfrServerHost { get; }
        /// <summary>
        /// Порт сервера по умолчанию для синхронизации
        /// </summary>
        int PfrServerPort { get; }
        /// <summary>
        /// Альтернативный хост сервера по умолчанию для синхронизации
        /// </summary>
        string PfrServerAlternativeHost { get; }
        /// <summary>
        /// Альтернативный порт сервера по умолчанию для синхронизации
        /// </summary>
        int PfrServerAlternativePort { get; }
    }
}
