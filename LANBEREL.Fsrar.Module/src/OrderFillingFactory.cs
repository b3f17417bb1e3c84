/*
 * Builds the order-of-filling control: every view model made here shares the one injected
 * repository, receives the report through SetDocument and becomes the data context of a new
 * OrderFillingView.
 */
using System.Windows.Controls;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.Module.Views;
using LANBEREL.Repository.UI.OrderOfFilling;

namespace LANBEREL.Fsrar.Module
{
    /// <summary>
    /// Фабрика представления формы заполнения; каждый вызов создает новое представление со своей
    /// моделью.
    /// </summary>
    public class OrderFillingFactory : IOrderFillingFactory
    {
        private readonly IOrderFillingRepository _orderFillingRepository;

        public OrderFillingFactory(IOrderFillingRepository orderFillingRepository)
        {
            _orderFillingRepository = orderFillingRepository;
        }

        public UserControl CreateOrderFillingsView(IReportInfo reportInfo)
        {
            var viewModel = new OrderFillingViewModel(_orderFillingRepository);
            // The report is set before the model becomes the DataContext, so the view's bindings
            // first read a model that already holds it.
            viewModel.SetDocument(reportInfo);
            var view = new OrderFillingView();
            view.DataContext = viewModel;
            return view;
        }
    }
}
