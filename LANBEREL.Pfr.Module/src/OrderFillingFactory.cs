/*
 * Creates the order-filling editor view for a document. It sets a new view model, built on the
 * repository injected once into the factory, as the view's data context.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Module.Views;
using LANBEREL.Repository.UI.OrderOfFilling;

namespace LANBEREL.Pfr.Module {
    /// <summary>
    /// Имплементация для фабрики представления редактора поручений 
    /// </summary>
    public class OrderFillingFactory: IOrderFillingFactory {
        private readonly IOrderFillingRepository _orderFillingRepository;

        ///<summary>
        /// Конструктор класса
         ///</summary>
         ///<param name="orderFillingRepository">Репозитоий редактора поручений</param>
        public OrderFillingFactory(IOrderFillingRepository orderFillingRepository) {
            _orderFillingRepository = orderFillingRepository;
        }

        /// <summary>
        /// Создает представление редактора поручений
        /// </summary>
        /// <param name="document">Документ для которого создается представление</param>
        /// <returns>Созданное представление</returns>
        public UserControl CreateOrderFillingsView(IDocument document) {
            // Each call returns a fresh view and view model pair; only the repository is shared
            // between them.
            var view = new OrderFillingView();
            var viewModel = new OrderFillingViewModel(_orderFillingRepository);
            // The document is handed to the view model before the view model is attached to the
            // view.
            viewModel.SetDocument(document);
            view.DataContext = viewModel;
            return view;
        }
    }
}
