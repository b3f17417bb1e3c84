namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Interaction logic for WriteMailView.xaml
    /// </summary>
    public partial class WriteMailView
    {
        /// <summary>
        /// The view model arrives through the constructor and is handed to the base view for
        /// binding.
        /// </summary>
        public WriteMailView(IWriteMailViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
