/*
 * Supplies the filling-order view for a report to the shared base view model, looked up in the
 * repository by the report's FormCode and Version.
 */
using System.Windows;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Repository.UI.OrderOfFilling;

namespace LANBEREL.Fsrar.Module.Views
{
    public class OrderFillingViewModel : AbstractOrderFillingViewModel<IReportInfo>
    {
        private readonly IOrderFillingRepository _orderFillingRepository;

        public OrderFillingViewModel(IOrderFillingRepository orderFillingRepository)
            : base(orderFillingRepository)
        {
            _orderFillingRepository = orderFillingRepository;
        }

        /// <summary>
        /// Asks the repository whether filling-order guidance exists for this form code and
        /// version. GetOrderFillingViewFor below passes the same three values, so the existence
        /// check and the view lookup query with matching arguments.
        /// </summary>
        protected override bool HasOrderFilling(IReportInfo document)
        {
            return _orderFillingRepository.HasOrderFillingFor(document.FormCode, document.Version, string.Empty);
        }

        protected override FrameworkElement GetOrderFillingView(IReportInfo document, out IOrderOfFillingViewModel viewModel)
        {
            return _orderFillingRepository.GetOrderFillingViewFor(document.FormCode, document.Version, out viewModel, string.Empty);
        }
    }
}
