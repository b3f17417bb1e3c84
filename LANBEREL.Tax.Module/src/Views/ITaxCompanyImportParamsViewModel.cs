using System.Collections.ObjectModel;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Описывает требования к модели просмотра параметров импорта организации
    /// </summary>
    public interface ITaxCompanyImportParamsViewModel : IConnectionImportParamsViewModel
    {
        /// <summary>
        /// Получить коллекцию маршрутов
        /// </summary>
        ObservableCollection<ImportRouteAdapter> Routes { get; }
    }
}
