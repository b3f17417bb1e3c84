using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Представление выбора года и формата бухгалтерской отчетности
    /// </summary>
    internal partial class FinRequestParametersView : BaseView<IFinRequestParametersViewModel>
    {
        public FinRequestParametersView(IFinRequestParametersViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
