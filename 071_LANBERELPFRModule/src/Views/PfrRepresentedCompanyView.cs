using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Параметры представляемой организации для ПФР.
    /// </summary>
    public class PfrRepresentedCompanyView : BaseView<IPfrRepresentedCompanyViewModel>
    {
        public PfrRepresentedCompanyView(IPfrRepresentedCompanyViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
