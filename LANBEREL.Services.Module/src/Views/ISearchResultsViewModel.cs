using System.Collections.ObjectModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Search results page, which can refuse navigation away while a search is pending.
    /// </summary>
    public interface ISearchResultsViewModel : IWithCommandsViewModel, IConfirmNavigationRequest, INavigationAware, IRegionMemberLifetime
    {
        /// <summary>
        /// Признак процесса ожиданния результата поиска
        /// </summary>
        bool IsWaiting { get;}
        
        /// <summary>
        /// Информация о компании или хозяйствующем субъекте
        /// </summary>
        ObservableCollection<ISearchQueryInfoAdapter> Info { get; }
               
        /// <summary>
        /// Диалога показа сообщения об ошибке
        /// </summary>
        UserDialogRequest ErrorDialog { get;}
        
        /// <summary>
        /// Текущая страничка
        /// </summary>
        int CurrentPageNumber { get; set; }
        
        /// <summary>
        /// Общее число элементов
        /// </summary>
        int TotalItemsCount { get; set; }

        /// <summary>
        /// Page size used together with CurrentPageNumber.
        /// </summary>
        int ItemsPerPage { get; set; }
        
    }
}
