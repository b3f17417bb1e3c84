/*
 * Builds a WPF view for a document by creating a view model over the injected repository, handing
 * it the document and binding it as the view's data context.
 */
using System.Windows.Controls;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Repository.UI.OrderOfFilling;
using LANBEREL.Tax.Module.Views;

namespace LANBEREL.Tax.Module
{
    public class OrderFillingFactory : IOrderFillingFactory
    {
        /// <summary>
        /// The one repository given to every view model this factory creates.
        /// </summary>
        private IOrderFillingRepository _orderFillingRepository;

        /// <summary>
        /// Конструктор
        /// </summary>
        public OrderFillingFactory(IOrderFillingRepository orderFillingRepository)
        {
            _orderFillingRepository = orderFillingRepository;
        }

        /// <summary>
        /// Формирование представления на основе переданного документа
        /// </summary>
        public System.Windows.Controls.UserControl CreateOrderFillingsView(IDocument document)
        {
            // Each call makes a fresh view model and view, so separate documents share only the
            // repository.
            var orderFillingViewModel = new OrderFillingViewModel(_orderFillingRepository);
            orderFillingViewModel.SetDocument(document);
            var retview = new LANBEREL.Repository.UI.OrderOfFilling.OrderFillingView(); 
            // The view's bindings resolve against this view model.
            retview.DataContext = orderFillingViewModel;
            return retview;
        }
    }
}
