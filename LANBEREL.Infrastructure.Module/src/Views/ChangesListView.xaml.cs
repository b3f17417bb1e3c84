/*
 * Hosts the change-list XAML over an injected IChangesListViewModel and hands that view model out
 * as the source of close notifications.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for ChangesListView.xaml
    /// </summary>
    public partial class ChangesListView : BaseView<IChangesListViewModel>, IChangesListView
    {
        public ChangesListView(IChangesListViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }


        #region IView implementation

        /// <summary>
        /// Returning ViewModel here requires the view model type to also implement
        /// INotifyCanCloseChanged.
        /// </summary>
        public INotifyCanCloseChanged GetCanCloseChanged()
        {
            return ViewModel;
        }

        #endregion
    }
}
