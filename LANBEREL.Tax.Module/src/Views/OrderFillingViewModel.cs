/*
 * Provides the order-of-filling view for a tax document by looking it up in the repository by the
 * document's KND and formatted version.
 */
using System;
using System.Windows;
using LANBEREL.Repository.UI;
using LANBEREL.Repository.UI.OrderOfFilling;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Resources;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Tax.DAL;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.Module.Views
{
    public class OrderFillingViewModel : AbstractOrderFillingViewModel<IDocument>
    {
        private IOrderFillingRepository _orderFillingRepository;

        public OrderFillingViewModel(IOrderFillingRepository orderFillingRepository)
            : base(orderFillingRepository)
        {

            _orderFillingRepository = orderFillingRepository;
        }

        protected override bool HasOrderFilling(IDocument document)
        {
            // Uses the same KND, version text and empty final argument as GetOrderFillingView, so
            // both methods look up the same entry.
            return _orderFillingRepository.HasOrderFillingFor(document.Knd, document.Version.ToString('.'), "");
        }

        protected override FrameworkElement GetOrderFillingView(IDocument document, out IOrderOfFillingViewModel viewModel)
        {
            // The view model is returned through the out parameter together with the view from one
            // repository call.
            return _orderFillingRepository.GetOrderFillingViewFor(document.Knd, document.Version.ToString('.'), out viewModel, "");
        }
    }
}
