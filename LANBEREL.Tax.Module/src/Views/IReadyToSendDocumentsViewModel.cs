using System.Collections.Generic;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Описывает функциональность модели просмотра всех готовых к отправке документов.
    /// </summary>
    public interface IReadyToSendDocumentsViewModel : IWithCommandsViewModel
    {
        /// <summary>
        /// Dialog request shown while documents are loaded or processed; it closes once the
        /// operation allows.
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Возвращает коллекцию предоставленных документов.
        /// </summary>
        IEnumerable<IReadyToSendDocumentAdapter> Documents { get; }

        /// <summary>
        /// Возвращает или задает значение, указывающее, занята ли модель просмотра.
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// Возвращает или задает номер текущей страницы.
        /// </summary>
        int CurrentPageNumber { get; set; }

        /// <summary>
        /// Возвращает или задает общее количество элементов по всем страницам.
        /// </summary>
        int TotalItemsCount { get; set; }

        /// <summary>
        /// Возвращает или задает количество элементов, приходящихся на одну страницу.
        /// </summary>
        int ItemsPerPage { get; set; }

        #region INavigationPathContainer Members

        /// <summary>
        /// Получить значения навигационного пути
        /// </summary>
        NavigationPathInfo NavigationPathInfo { get; }

        #endregion
    }
}
