/*
 * Hosts the view model for a draft's details: the base view receives the injected view model and
 * the markup is loaded.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioDirtyDetailsViewModel.
    /// </summary>
    public partial class PribevioDirtyDetailsView : BaseView<IPribevioDirtyDetailsViewModel>
    {
        public PribevioDirtyDetailsView(IPribevioDirtyDetailsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
