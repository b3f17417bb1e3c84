using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Talrefen.Module.Views
{
  /// <summary>
  /// Логика взаимодействия для TalrefenDocumentView.xaml
  /// </summary>
  internal partial class TalrefenDocumentView
  {
    /// <summary>
    /// The view body is empty; its content is supplied by the view model that TalrefenOpenDocumentEvent
    /// configures.
    /// </summary>
    public TalrefenDocumentView(ITalrefenDocumentViewModel viewModel)
      : base(viewModel)
    {
      InitializeComponent();
    }

  }
}
