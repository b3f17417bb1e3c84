/*
 * Connects the cert-expiry dialog's XAML to its view model and exposes that view model as the
 * source of close notifications.
 */
namespace LANBEREL.Infrastructure.Module.Views
{
    using System.Windows.Controls;

    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Interaction logic for CertsExpireDialogView.xaml
    /// </summary>
    internal partial class CertsExpireDialogView : BaseView<ICertsExpireDialogViewModel>, INotifyCanCloseView
    {
        #region Constructors

        public CertsExpireDialogView(ICertsExpireDialogViewModel viewModel)
            : base(viewModel)
        {
            this.InitializeComponent();
        }

        #endregion

        #region Implementation of INotifyCanCloseView

        /// <summary>
        /// Returns the view model, so a host watching INotifyCanCloseChanged can close the dialog
        /// once CanCloseDialog turns true.
        /// </summary>
        public INotifyCanCloseChanged GetCanCloseChanged()
        {
            return this.ViewModel;
        }

        #endregion
    }
}
