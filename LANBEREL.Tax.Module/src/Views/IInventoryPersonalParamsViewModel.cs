using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Декларирует требования к модели просмотра для формирования сущности Participant
    /// </summary>
    /// <remarks>Используется для формирование атрибуты grounds (основания, по которым действует представитель)
    /// в том случае, если лицо, от имени которого представляются документы, является физическим лицом, а документы от имени такого лица подает представитель
    /// </remarks>
    public interface IInventoryPersonalParamsViewModel 
        : IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware, INotifyCanCloseChanged, IDataErrorInfo
    {
        /// <summary>
        /// Получить текущее состояние модели просмотра (Изменения/Добавления)
        /// </summary>
        bool IsEditMode { get; }

        /// <summary>
        /// Признак того, что необходимо редактировать реквизиты физ.лица
        /// </summary>
        bool IsIndividual { get; set; }

        /// <summary>
        /// Признак того, что необходимо редактировать реквизиты организации
        /// </summary>
        bool IsLegal { get; set; }

        /// <summary>
        /// Получить коллекцию типов ролей участников сделки
        /// </summary>
        IEnumerable<ParticipantTransactionRole> RolesCollection { get; }

        /// <summary>
        /// Получить или установить роль участника сделки
        /// </summary>
        ParticipantTransactionRole Role { get; set; }

        /// <summary>
        /// Получить или установить ИНН физ.лица
        /// </summary>
        string InnIndividual { get; set; }

        /// <summary>
        /// Получить или установить ИНН организации
        /// </summary>
        string InnLegal { get; set; }

        /// <summary>
        /// Получить или установить KPP
        /// </summary>
        string Kpp { get; set; }

        /// <summary>
        /// Получить или установить имя лица
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Получить или установить фамилию лица
        /// </summary>
        string Surname { get; set; }

        /// <summary>
        /// Получить или установить отчество лица
        /// </summary>
        string Patronymic { get; set; }

        /// <summary>
        /// Получить или установить полное наименование организации
        /// </summary>
        string OrgFullName { get; set; }
    }
}
