using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Интерфейс для вью-модели реквизитов
    /// </summary>
    internal interface IRequisitesViewModel : IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime
    {
        /// <summary>
        /// Конфигурирует ViewModel для просмотра/редактирования реквизитов
        /// </summary>
        /// <param name="requisites">Первоначальное отображение</param>
        /// <param name="errorsInfo">Объект, содержащий информацию об ошибках</param>
        /// <param name="saveAction">действие, выполняющееся при нажатии на кнопку OK и закрытии окна. 
        /// На вход принимает отредактированные реквизиты.</param>
        void ConfigureViewModel(IRequisites requisites, IViewModelErrorsInfo errorsInfo, System.Action<IRequisites> saveAction);
        /// <summary>
        /// Bank and classifier requisites edited in the dialog. ConfigureViewModel must be called
        /// first. saveAction receives the edited requisites only when OK is pressed.
        /// </summary>
        string OKPO { get; set; }
        string BankName { get; set; }
        string BIK { get; set; }
        string Account { get; set; }
        string KorrAccount { get; set; }
        /// <summary>
        /// Dictionary pickers for the OKTMO and OKVED classifier codes.
        /// </summary>
        IDictionaryViewModel DictionaryOKTMOViewModel { get; set; }
        IDictionaryViewModel DictionaryOKVEDViewModel { get; set; }

        /// <summary>
        /// Получает запрос диалогового окна
        /// </summary>
        UserDialogRequest ErrorDialog { get; }
    }
}
