/*
 * Wraps IPribevioCompanySelfRegistrationViewModel in a view by passing it to the base view and
 * loading its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioCompanySelfRegistrationViewModel.
    /// </summary>
    public partial class PribevioCompanySelfRegistrationView : BaseView<IPribevioCompanySelfRegistrationViewModel>
    {
        public PribevioCompanySelfRegistrationView(IPribevioCompanySelfRegistrationViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
