/*
 * Code-behind for the PFR filter report view; it hands its injected view model to the base view
 * and loads the XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для PfrFiltrReportView.xaml
    /// </summary>
    public partial class PfrFiltrReportView : BaseView<IPfrFiltrReportViewModel>
    {
        public PfrFiltrReportView(IPfrFiltrReportViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
