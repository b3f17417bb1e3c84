namespace LANBEREL.Infrastructure.Module.Views
{
    using System.Windows.Controls;

    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Interaction logic for TalmetraErrorDescriptionView.xaml
    /// </summary>
    /// <remarks>Начинаем активно использовать BaseView для упрощения использования ViewModel в xaml шаблонах</remarks>
    public partial class TalmetraErrorDescriptionView : BaseView<ITalmetraErrorDescriptionViewModel>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the TalmetraErrorDescriptionView class.
        /// </summary>
        public TalmetraErrorDescriptionView(ITalmetraErrorDescriptionViewModel viewModel)
            : base(viewModel)
        {
            this.InitializeComponent();
        }

        #endregion
    }
}
