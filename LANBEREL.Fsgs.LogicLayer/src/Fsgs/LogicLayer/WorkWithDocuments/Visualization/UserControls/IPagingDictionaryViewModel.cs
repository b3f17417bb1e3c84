/*
 * View model for paging through dictionary entries. It tracks the current page, the page count and
 * the number of elements per page, and offers first, previous, next and last page commands. It
 * also has commands to clear filters, accept or cancel, the selected entry, and the entries shown
 * on the current page.
 */
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;
using LANBEREL.Utility.MVVM;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UserControls
{
    public interface IPagingDictionaryViewModel : IViewModel, INotifyPropertyChanged
    {
        int CurrentPage { get; set; }
        int PagesCount { get; set; }
        int ElementsPerPage { get; set; }
        IDicElement SelectedItem { get; set; }

        ICommand NextPageCommand { get; set; }
        ICommand PreviousPageCommand { get; set; }
        ICommand FirstPageCommand { get; set; }
        ICommand LastPageCommand { get; set; }
        ICommand ClearFiltersCommand { get; set; }
        ICommand AcceptCommand { get; set; }
        ICommand CancelCommand { get; set; }

        /// <summary>
        /// The property is get-only, so the shown entries are changed inside this one collection,
        /// and as an ObservableCollection it notifies bound views of each change.
        /// </summary>
        ObservableCollection<IDicElement> DisplayedDicElements { get; }
    }
}
