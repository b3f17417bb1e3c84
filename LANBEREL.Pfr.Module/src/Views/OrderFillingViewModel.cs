/*
 * Finds the order-of-filling guidance for a document from its document type's string value and its
 * version, plus an empty third argument. Both overrides build the same key the same way, so a
 * document reported as having guidance in HasOrderFilling is looked up under that same key in
 * GetOrderFillingView.
 */
using System.Globalization;
using System.Windows;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository.UI.OrderOfFilling;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Порядок заполнения документа ПФР: ищется по коду вида документа и версии формата.
    /// </summary>
    public class OrderFillingViewModel : AbstractOrderFillingViewModel<IDocument>
    {
        private readonly IOrderFillingRepository _orderFillingRepository;

        public OrderFillingViewModel(IOrderFillingRepository orderFillingRepository)
            : base(orderFillingRepository)
        {
            _orderFillingRepository = orderFillingRepository;
        }

        protected override bool HasOrderFilling(IDocument document)
        {
            // Invariant culture keeps the version text the same whatever the user's regional
            // settings are, so the repository key does not change between machines.
            return _orderFillingRepository.HasOrderFillingFor(document.DocumentType.GetStringValueFrom(), document.Version.ToString(CultureInfo.InvariantCulture), "");
        }

        protected override FrameworkElement GetOrderFillingView(IDocument document, out IOrderOfFillingViewModel viewModel)
        {
            return _orderFillingRepository.GetOrderFillingViewFor(document.DocumentType.GetStringValueFrom(), document.Version.ToString(CultureInfo.InvariantCulture), out viewModel, "");
        }
    }
}
