namespace LANBEREL.Tax.Module.Views
{
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Представление списка прикреплений.
    /// </summary>
    internal partial class InventoryAttachmentsListView : BaseView<IInventoryAttachmentsListViewModel>
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="InventoryAttachmentsListView"/> class.
        /// </summary>
        /// <param name="viewModel">Model представления.</param>
        public InventoryAttachmentsListView(IInventoryAttachmentsListViewModel viewModel)
            : base(viewModel)
        {
            // The view model is passed to the base class before the XAML is loaded.
            this.InitializeComponent();
        }
    }
}
