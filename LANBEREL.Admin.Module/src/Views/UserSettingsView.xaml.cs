namespace LANBEREL.Admin.Module.Views
{
  using Utility.MVVM;

  /// <summary>
  ///   Представление настройки пользователя
  /// </summary>
  public partial class UserSettingsView : BaseView<IUserSettingsViewModel>
  {
    /// <summary>
    ///   Создает новый экземпляр
    /// </summary>
    public UserSettingsView(IUserSettingsViewModel viewModel)
      : base(viewModel)
    {
      // Builds the XAML content after the base constructor has taken the view model.
      InitializeComponent();
    }
  }
}
