using Microsoft.Practices.Prism.Regions;
using TORDALOR.UpdateServiceProxy;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Представляет интерфейс модели-представления, связанной со странициами новостей
    /// </summary>
    public interface INewsViewModel : IDelayBusyViewModel, IWithCommandsViewModel, INotifyPropertyChanged, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        /// <summary>
        /// Получает выбранную часть новостей
        /// </summary>
        NewsPart SelectedPart { get; set; }

        /// <summary>
        /// Получает номер текущей страницы
        /// </summary>
        int CurrentPageNumber { get; set; }

        /// <summary>
        /// Получает общее количество документов
        /// </summary>
        int TotalItemsCount { get; }

        /// <summary>
        /// Получает или устанавливает количество документов на старнице
        /// </summary>
        int ItemsPerPage { get; set; }
    }
}
