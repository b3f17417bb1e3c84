/*
 * Code-behind of the document details view: it takes its view model by constructor, hands it to
 * the base view, then loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Talrefen.Module.Views
{
  /// <summary>
  /// Представление детализации документа РПН.
  /// </summary>
  internal partial class TalrefenDocumentDetailsView : BaseView<ITalrefenDocumentDetailsViewModel>
  {
    public TalrefenDocumentDetailsView(ITalrefenDocumentDetailsViewModel viewModel)
    : base(viewModel)
    {
      InitializeComponent();
    }
  }
}
