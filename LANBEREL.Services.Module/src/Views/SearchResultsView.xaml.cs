/*
 * Code-behind for the search results view: it passes the injected view model to the base class and
 * loads the XAML layout.
 */
namespace LANBEREL.Services.Module.Views {
    using System.Windows;
    using System.Windows.Controls;
    using Utility.MVVM;

    public partial class SearchResultsView {
        public SearchResultsView(ISearchResultsViewModel viewModel)
            : base(viewModel) {
            InitializeComponent();
        }
    }
}
