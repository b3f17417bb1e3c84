/*
 * Add-documents screen: the constructor passes the injected view model to the base view, then
 * InitializeComponent builds the markup-defined controls.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Добавление документов в пачку ПФР.
    /// </summary>
    public partial class PfrAddDocumentView : BaseView<IPfrAddDocumentViewModel>
    {
        public PfrAddDocumentView(IPfrAddDocumentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
