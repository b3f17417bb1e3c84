using LANBEREL.Fsrar.Module.Views.ViewModels;
using LANBEREL.Utility.MVVM;
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Fsrar.Module.Views.ViewModels.Info;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Interaction logic for FsrarCompanyEditView.xaml
    /// </summary>
    partial class FsrarCompanyEditView : BaseView<IFsrarCompanyEditViewModel>
    {
        /// <summary>
        /// The view model is handed to the base view before InitializeComponent runs.
        /// </summary>
        public FsrarCompanyEditView(IFsrarCompanyEditViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
