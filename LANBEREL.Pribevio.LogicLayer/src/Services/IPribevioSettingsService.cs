namespace LANBEREL.Pribevio.LogicLayer.Services
{
    using LANBEREL.Infrastructure.DAL.Services;

    /// <summary>
    /// Сервис для обработки специфических настроек для ФСС
    /// </summary>
    public interface IPribevioSettingsService : IApplicationSettingsService
    {
        /// <summary>
        /// Хост ФСС
        /// </summary>
        string PribevioServerHost { get; }

        /// <summary>
        /// Порт ФСС
        /// </summary>
        int PribevioServerPort { get; }

        /// <summary>
        /// Альтернативный хост ФСС
        /// </summary>
        string PribevioServerAlternativeHost { get; }

        /// <summary>
        /// Альтернативный порт ФСС
        /// </summary>
        int PribevioServerAlternativePort { get; }
    }
}
