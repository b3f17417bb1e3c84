/*
 * Code-behind for the document check view: it receives its view model through the constructor,
 * passes it to the base view and loads the XAML markup.
 */
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для FsgsDocumentCheckView.xaml
    /// </summary>
    internal partial class FsgsDocumentCheckView : BaseView<IFsgsDocumentCheckViewModel>
    {
        public FsgsDocumentCheckView(IFsgsDocumentCheckViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
