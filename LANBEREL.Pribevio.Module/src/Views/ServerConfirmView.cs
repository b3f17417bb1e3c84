using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IServerConfirmViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public partial class ServerConfirmView : BaseView<IServerConfirmViewModel>
    {
        public ServerConfirmView(IServerConfirmViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
