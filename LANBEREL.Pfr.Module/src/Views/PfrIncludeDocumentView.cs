/*
 * Code-behind of the view for a document included in a PFR package: it passes its injected view
 * model to the base view and loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Документ, включаемый в пачку ПФР.
    /// </summary>
    public partial class PfrIncludeDocumentView : BaseView<IPfrIncludeDocumentViewModel>
    {
        public PfrIncludeDocumentView(IPfrIncludeDocumentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
