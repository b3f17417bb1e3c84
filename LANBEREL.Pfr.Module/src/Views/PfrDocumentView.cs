/*
 * View for a PFR document. All behavior comes from the model passed to BaseView.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Документ ПФР.
    /// </summary>
    public partial class PfrDocumentView : BaseView<IPfrDocumentViewModel>
    {
        public PfrDocumentView(IPfrDocumentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
