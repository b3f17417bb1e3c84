using System.Collections.Generic;
using LANBEREL.DictionaryRepository;
using LANBEREL.Services.LogicLayer.EGRUL.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Filter for the statement search; the sole-trader fields are used in place of OrgInfo and
    /// OrgName for that search type.
    /// </summary>
    public interface ISearchFilterViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {

        /// <summary>
        /// Перечень регионов
        /// </summary>
        IEnumerable<IDictionaryBaseEntry> RegionsCollection { get; }

        /// <summary>
        /// Выбранный регион
        /// </summary>
        IDictionaryBaseEntry SelectedRegion { get; set;}

        /// <summary>
        /// Текущий тип поиска
        /// </summary>
        EgrulSearchType CurrentSearchType { get; set; }

        /// <summary>
        /// Информация о компании или хозяйствующем субъекте
        /// </summary>
        string OrgInfo { get; set; }

        /// <summary>
        /// Имя компании
        /// </summary>
        string OrgName { get; set; }

        #region Поля для индивидуального предпринимателя
        /// <summary>
        /// ИНН предпринимателя
        /// </summary>
        string individualINN { get; set; }
        /// <summary>
        /// Фамилия предпринимателя
        /// </summary>
        string individualSurname { get; set; }
        /// <summary>
        /// Имя предпринимателя
        /// </summary>
        string individualName { get; set; }
        /// <summary>
        /// Отчество предпринимателя
        /// </summary>
        string individualPatronimyc { get; set; }

        /// <summary>
        /// Реквизиты для запроса с цифровой подписью
        /// </summary>
        string RequisiteForRequestWithSign { get; set; }
        #endregion
        /// <summary>
        /// Whether RequisiteForRequestWithSign is read as an INN.
        /// </summary>
        bool IsRequestByINN { get; set; }

        /// <summary>
        /// Диалоговое представление запроса на выполнение пользовательский задачи
        /// </summary>
        UserDialogRequest UserRequest { get; }

        /// <summary>
        /// Asks for a signing certificate before a signed request is sent.
        /// </summary>
        CanCloseUserDialogRequestt CertDialogRequest { get; }
    }
}
