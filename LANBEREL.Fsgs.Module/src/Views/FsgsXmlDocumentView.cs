/*
 * Code-behind of the XML document view: passes its view model to BaseView, then builds the
 * XAML-defined content.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IFsgsXmlDocumentViewModel.
    /// </summary>
    public partial class FsgsXmlDocumentView : BaseView<IFsgsXmlDocumentViewModel>
    {
        public FsgsXmlDocumentView(IFsgsXmlDocumentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
