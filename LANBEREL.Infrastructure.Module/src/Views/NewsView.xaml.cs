/*
 * Puts the news XAML on BaseView with an INewsViewModel and lets a host observe when that view
 * model allows closing.
 */
using Microsoft.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Unity;

namespace LANBEREL.Infrastructure.Module.Views
{
    using System.Windows.Controls;

    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Interaction logic for NewsView.xaml
    /// </summary>
    internal partial class NewsView : BaseView<INewsViewModel>, INotifyCanCloseView
    {
        #region Constructors

        public NewsView(INewsViewModel viewModel)
            : base(viewModel)
        {
            this.InitializeComponent();
        }

        #endregion

        #region Implementation of INotifyCanCloseView

        /// <summary>
        /// Hands back the view model as the INotifyCanCloseChanged source, so its CanCloseDialog
        /// change is what closes the view.
        /// </summary>
        public INotifyCanCloseChanged GetCanCloseChanged()
        {
            return this.ViewModel;
        }

        #endregion
    }
}
