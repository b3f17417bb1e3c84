/*
 * View showing a PFR document's XML, bound to the view model passed to the base view.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// XML документа ПФР.
    /// </summary>
    public partial class PfrXmlDocumentView : BaseView<IPfrXmlDocumentViewModel>
    {
        public PfrXmlDocumentView(IPfrXmlDocumentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
