/*
 * Code-behind for the search filter view: it passes the injected view model to the base class,
 * loads the XAML layout, then clears the search type.
 */
namespace LANBEREL.Services.Module.Views
{
    using System.Windows;
    using System.Windows.Controls;

    using Utility.MVVM;

    using LANBEREL.Services.LogicLayer.EGRUL.Enums;

    public partial class SearchFilterView
    {
        public SearchFilterView(ISearchFilterViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so each new view starts with the search type set to
            // None.
            ViewModel.CurrentSearchType = EgrulSearchType.None;
        }
    }
}
