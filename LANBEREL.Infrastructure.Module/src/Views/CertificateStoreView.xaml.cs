/*
 * Code-behind for the certificate store view, which uses its view model as its close-notification
 * source.
 */
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    public partial class CertificateStoreView : BaseView<ICertificateStoreViewModel>, INotifyCanCloseView
    {
        public CertificateStoreView(ICertificateStoreViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Whoever asks this view for closability is handed the view model itself.
        /// </summary>
        public INotifyCanCloseChanged GetCanCloseChanged()
        {
            return ViewModel;
        }
    }
}
