/*
 * Code-behind that takes the exchange document view model by injection, passes it to the base view
 * and loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IExchangeDocumentViewModel.
    /// </summary>
    public partial class ExchangeDocumentView : BaseView<IExchangeDocumentViewModel>
    {
        public ExchangeDocumentView(IExchangeDocumentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
