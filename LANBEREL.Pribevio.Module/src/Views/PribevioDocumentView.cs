/*
 * Hosts the document view model: the base view receives the injected view model and the markup is
 * loaded.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioDocumentViewModel.
    /// </summary>
    public partial class PribevioDocumentView : BaseView<IPribevioDocumentViewModel>
    {
        public PribevioDocumentView(IPribevioDocumentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
