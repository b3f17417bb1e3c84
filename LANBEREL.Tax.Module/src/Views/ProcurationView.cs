using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of IProcurationViewModel: it shows the view model's visual form.
    /// </summary>
    public class ProcurationView : BaseView<IProcurationViewModel>
    {
        public ProcurationView(IProcurationViewModel viewModel)
            : base(viewModel)
        {
            SetBinding(ContentProperty, "VisualReportForm");
        }
    }
}
