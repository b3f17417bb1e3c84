/*
 * Shows the document creation parameters: the given view model is passed to the base view before
 * InitializeComponent builds the controls.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Talrefen.Module.Views
{
  /// <summary>
  /// Представление параметров создания документа РПН.
  /// </summary>
  internal partial class TalrefenReportCreationParamsView : BaseView<ITalrefenReportCreationParamsViewModel>
  {
    public TalrefenReportCreationParamsView(ITalrefenReportCreationParamsViewModel viewModel)
    : base(viewModel)
    {
      InitializeComponent();
    }
  }
}
