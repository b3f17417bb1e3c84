using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Fsrar.LogicLayer.Settings
{
    /// <summary>
    /// Настройки модуля ФСРАР (отпечатки сертификатов получателей), хранимые для пользователя.
    /// </summary>
    public interface IFsrarSettingsRepository : IApplicationSettingsService
    {
    }
}
