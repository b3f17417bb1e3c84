/*
 * Code-behind for the company parameter-filling screen; the base view takes the view model, then
 * the XAML loads.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public partial class EdoCompanyFillParamsView : BaseView<IEdoCompanyFillParamsViewModel>
    {
        public EdoCompanyFillParamsView(IEdoCompanyFillParamsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
