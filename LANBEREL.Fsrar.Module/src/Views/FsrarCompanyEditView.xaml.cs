/*
 * Code-behind for the company edit view: it passes the supplied view model to the BaseView
 * constructor, then loads the content defined in XAML.
 */
using LANBEREL.Utility.MVVM;
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Interaction logic for FsrarCompanyEditView.xaml
    /// </summary>
    partial class FsrarCompanyEditView : BaseView<IFsrarCompanyEditViewModel>
    {
        public FsrarCompanyEditView(IFsrarCompanyEditViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
