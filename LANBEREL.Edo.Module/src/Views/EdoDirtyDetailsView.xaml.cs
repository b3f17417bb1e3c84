/*
 * Code-behind for the draft details panel: it passes its view model to the base view and loads the
 * markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Представление сведений о черновике
    /// </summary>
    public partial class EdoDirtyDetailsView : BaseView<IEdoDirtyDetailsViewModel>
    {
        public EdoDirtyDetailsView(IEdoDirtyDetailsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
