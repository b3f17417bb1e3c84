/*
 * Code-behind for the PFR exchange import view; it takes its view model by constructor and passes
 * it to the base view.
 */
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;


namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для PfrExchangeImportView.xaml
    /// </summary>
    public partial class PfrExchangeImportView : BaseView<IPfrExchangeImportViewModel>
    {
        public PfrExchangeImportView(IPfrExchangeImportViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
