/*
 * Code-behind for the XML document view: it passes the view model to the base view and loads the
 * XAML.
 */
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для FsrarXmlDocumentView.xaml
    /// </summary>
    internal partial class FsrarXmlDocumentView : BaseView<IFsrarXmlDocumentViewModel>
    {
        public FsrarXmlDocumentView(IFsrarXmlDocumentViewModel viewModel):base(viewModel)
        {
            InitializeComponent();
        }
    }
}
