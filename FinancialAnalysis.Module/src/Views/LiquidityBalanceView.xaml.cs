/*
 * WPF code-behind that receives a LiquidityBalanceViewModel, passes it to the BaseView
 * constructor, then loads the markup through InitializeComponent.
 */
namespace FinancialAnalysis.Module.Views
{
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Логика взаимодействия для LiquidityBalanceView.xaml
    /// </summary>
    public partial class LiquidityBalanceView : BaseView<LiquidityBalanceViewModel>
    {
        public LiquidityBalanceView(LiquidityBalanceViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
