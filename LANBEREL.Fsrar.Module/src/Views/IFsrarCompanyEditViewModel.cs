using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Constants;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Инттерфейс vm для карточки редактирования данных заявителя в ФСРАР
    /// </summary>
    internal interface IFsrarCompanyEditViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IDataErrorInfo
    {
        /// <summary>
        /// Действия для отображения диалога загрузки\обновления сертификата ЭП ФСРАР
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Информационный диалог
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Ошибка - диалог
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Заявитель - организация?
        /// </summary>
        bool IsOrganization { get; }

        /// <summary>
        /// Занят\Свободен признак
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// Подготовка vm к использованию
        /// </summary>
        /// <param name="parameters">Параметр создания представления.</param>
        void Setup(CompanyForEditLoadedEvent parameters);

        /// <summary>
        /// Режим создания пользователя?
        /// </summary>
        bool IsCreateMode { get; }

        /// <summary>
        /// Коллекция выбора типов лицензии
        /// </summary>
        IEnumerable<DictionaryAdapter> LicenseTypes { get; }

        /// <summary>
        /// Коллекция всех подключений
        /// </summary>
        IEnumerable<IFsrarConnectionAdapter> ConnectionsAdapters { get; }

        /// <summary>
        /// Обязательность наличия подключения
        /// </summary>
        bool ConnectionIsNeeded { get; set; }

        /// <summary>
        /// Чтение/запись
        /// </summary>
        bool IsReadOnly { get; }
    }
}
