/*
 * Code-behind for exchange details; the base view receives the view model before the XAML markup
 * is loaded.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Представление сведений об обмене
    /// </summary>
    public partial class EdoExchangeDetailsView : BaseView<IEdoExchangeDetailsViewModel>
    {
        public EdoExchangeDetailsView(IEdoExchangeDetailsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
