using System;
using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Dialog contract for editing one e-mail address. ConfigureViewModel must be called before the
    /// dialog is shown. The initial email may be null. saveAction runs only on OK and receives the
    /// edited value. IDataErrorInfo reports validation errors to the bound view.
    /// </summary>
    internal interface IEditEmailViewModel : IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime, IDataErrorInfo
    {
        /// <summary>
        /// Получает или задает текущий адрес электронной почты
        /// </summary>
        String Email { get; set; }

        /// <summary>
        /// Конфигурирует ViewModel для редактировании электронной почты
        /// </summary>
        /// <param name="email">Первоначальное значение адреса электронной почты. Может быть null</param>
        /// <param name="saveAction">действие, выполняющееся при нажатии на кнопку OK и закрытии окна. 
        /// На вход принимает новый адрес электронной почты</param>
        void ConfigureViewModel(String email, Action<string> saveAction);
    }
}
