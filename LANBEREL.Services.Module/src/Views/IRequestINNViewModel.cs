using System.Collections.ObjectModel;
using LANBEREL.GetInnServiceProxy.Utils;
using LANBEREL.Repository;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Представление запроса ИНН физического лица
    /// </summary>
    public interface IRequestINNViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware,  INotifyCanCloseChanged
    {
        #region (Поля запроса ИНН)
        /// <summary>
        /// Фамилия
        /// </summary>
        string LastName { get; set; }

        /// <summary>
        /// Имя
        /// </summary>
        string FirstName { get; set; }

        /// <summary>
        /// Отчество
        /// </summary>
        string Patronymic { get; set; }

        /// <summary>
        /// Номер документа 
        /// </summary>
        string DocumentNumber { get; set; }

        /// <summary>
        /// ИНН 
        /// </summary>
        string Inn { get; set; }

        /// <summary>
        /// Not nullable, so a birth date value is always present.
        /// </summary>
        System.DateTime DateBirth { get; set; }

        /// <summary>
        /// The chosen identity document type; DocumentNumber is read against it.
        /// </summary>
        DictionaryAdapter SelectedIdentityDocumentType { get; set; }

        ObservableCollection<DictionaryAdapter> IdentityDocuments { get; set; }

        /// <summary>
        /// Проверка на заполнение необходимых для поиска полей
        /// </summary>
        bool IsRequeredFieldsAreFilled { get; }
        #endregion
    }
}
