using LANBEREL.Utility.Common;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Модель представления предупреждения показываемое перед обновлением сертификатов.
    /// </summary>
    public interface IUpdateCertMessageViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// Устанавливает или возвращает отметку не беспокоить впредь.
        /// </summary>
        bool NotDisturbed { get; set; }

        /// <summary>
        /// Names of the companies whose certificates are about to be updated, joined into one
        /// string for display.
        /// </summary>
        string CompanyNames { get; set; }
    }
}
