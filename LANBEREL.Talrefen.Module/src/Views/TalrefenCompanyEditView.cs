using LANBEREL.Utility.MVVM;

namespace LANBEREL.Talrefen.Module.Views
{
  /// <summary>
  /// Представление настроек РПН в карточке компании.
  /// </summary>
  internal partial class TalrefenCompanyEditView : BaseView<ITalrefenCompanyEditViewModel>
  {
    public TalrefenCompanyEditView(ITalrefenCompanyEditViewModel viewModel)
    : base(viewModel)
    {
      InitializeComponent();
    }
  }
}
