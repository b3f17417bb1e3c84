using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Сведения о синхронизации подключений ПФР организации.
    /// </summary>
    public partial class PfrCompanySynsView : BaseView<IPfrCompanySynsViewModel>
    {
        public PfrCompanySynsView(IPfrCompanySynsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
