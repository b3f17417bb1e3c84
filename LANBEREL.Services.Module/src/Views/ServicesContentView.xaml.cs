/*
 * Code-behind of the services desktop view: it takes its view model by constructor, hands it to
 * the base view, then loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Представление рабочего стола сервисов
    /// </summary>
    public partial class ServicesContentView : BaseView<IServicesContentViewModel>
    {
        public ServicesContentView(IServicesContentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
