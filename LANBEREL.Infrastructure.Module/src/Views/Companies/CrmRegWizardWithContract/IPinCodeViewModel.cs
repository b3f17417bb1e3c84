using LANBEREL.Utility.Common;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Модель представления возможности указания PIN кода для ключевого носителя.
    /// </summary>
    public interface IPinCodeViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// Возвращает PIN код
        /// </summary>
        string Pin { get; set; }

        /// <summary>
        /// Возвращает повтор PIN кода
        /// </summary>
        string Pin2 { get; set; }

        /// <summary>
        /// Возвращает информацию о возможности установки пин кода
        /// </summary>
        bool CanSetPin { get; }
        /// <summary>
        /// Set when the dialog was confirmed with OK, so a caller can tell OK apart from a plain
        /// close.
        /// </summary>
        bool IsPressOK { get; set; }
    }
}
