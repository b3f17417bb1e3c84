using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    public class ConcesProfessionsView : BaseView<IConcesProfessionsViewModel>
    {
        public ConcesProfessionsView(IConcesProfessionsViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
