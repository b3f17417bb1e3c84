namespace LANBEREL.Tax.Module.Views
{
    /// <summary>Представление дополнительных реквизитов декларации.</summary>
    public partial class ExtraRequisitesView
    {
        /// <summary>Инициализирует новый экземпляр класса <see cref="ExtraRequisitesView"/>.</summary>
        /// <param name="viewModel">Модель представления дополнительных реквизитов декларации.</param>
        public ExtraRequisitesView(IExtraRequisitesViewModel viewModel)
            : base(viewModel)
        {
            // The view model is passed to the base class before the XAML is loaded.
            InitializeComponent();
        }
    }
}
