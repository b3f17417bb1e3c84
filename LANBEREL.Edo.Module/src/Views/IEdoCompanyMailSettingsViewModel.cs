using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Настройки почты подключения ЭДО организации.
    /// </summary>
    public interface IEdoCompanyMailSettingsViewModel : ICompanyMailSettingsViewModel
    {
        /// <summary>
        /// Показывать ли настройки почты
        /// </summary>
        bool IsShowMailConfig { get; }
    }
}
