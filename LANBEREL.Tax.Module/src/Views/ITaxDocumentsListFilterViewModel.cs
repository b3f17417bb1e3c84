/*
 * Contract for the filter view model of the tax documents list, adding to the shared
 * comment-and-region filter one settable flag for requirements without an answer, and reacting to
 * region navigation.
 */
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Repository;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository.Filter;
using LANBEREL.Utility.MVVM;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxDocumentsListFilterViewModel : IWithCommandsViewModel, IViewModel, System.ComponentModel.INotifyPropertyChanged, IFilterCommentAndRegionViewModel, Microsoft.Practices.Prism.Regions.INavigationAware
    {
        bool OnlyRequirementsWithoutAnswer { get; set; }
    }

}
