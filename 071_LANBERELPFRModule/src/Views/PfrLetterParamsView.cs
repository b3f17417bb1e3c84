using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Параметры письма в ПФР.
    /// </summary>
    public class PfrLetterParamsView : BaseView<IPfrLetterParamsViewModel>
    {
        public PfrLetterParamsView(IPfrLetterParamsViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
