using System.Collections.ObjectModel;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Tree of companies available to the current user. SelectedCompany drives the filtering of the
    /// views.
    /// </summary>
    public interface INavigationTreeViewModel : ICompanyTreeFilterViewModel, IWithCommandsViewModel, INavigationAware
    {
        /// <summary>
        /// Получает коллекцию доступных в соответствии с правами компаний
        /// </summary>
        ObservableCollection<ICompany> Companies { get; }

        /// <summary>
        /// Получает или задает выбранную компанию
        /// </summary>
        ICompany SelectedCompany { get; set; }
    }
}
