using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    public class FsgsCompanySelfRegistrationView : BaseView<IFsgsCompanySelfRegistrationViewModel>
    {
        public FsgsCompanySelfRegistrationView(IFsgsCompanySelfRegistrationViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
