/*
 * WPF view for IFsgsCompanySelfRegistrationViewModel; it gives the view model to BaseView before
 * loading its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    public partial class FsgsCompanySelfRegistrationView : BaseView<IFsgsCompanySelfRegistrationViewModel>
    {
        public FsgsCompanySelfRegistrationView(IFsgsCompanySelfRegistrationViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
