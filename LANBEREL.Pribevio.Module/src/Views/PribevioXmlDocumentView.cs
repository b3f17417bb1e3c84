/*
 * Hands the injected view model to the base view, then builds this view's declared controls.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioXmlDocumentViewModel.
    /// </summary>
    public partial class PribevioXmlDocumentView : BaseView<IPribevioXmlDocumentViewModel>
    {
        public PribevioXmlDocumentView(IPribevioXmlDocumentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
