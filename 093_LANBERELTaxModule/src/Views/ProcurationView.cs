using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of IProcurationViewModel.
    /// </summary>
    public class ProcurationView : BaseView<IProcurationViewModel>
    {
        public ProcurationView(IProcurationViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
