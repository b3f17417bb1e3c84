using System.Linq;
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;


namespace LANBEREL.Tax.Module.Views
{
    public partial class TaxDocumentChecksView : BaseView<ITaxDocumentChecksViewModel>
    {
        /// <summary>
        /// Every time the TALMETRA checks finish, the tabs are reloaded on the UI thread.
        /// </summary>
        public TaxDocumentChecksView(ITaxDocumentChecksViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
            viewModel.SetTalmetraCompletedAction(() => Dispatcher.Invoke(LoadTalmetraHost));
        }
        /// <summary>
        /// Selecting each tab in turn forces its content to load. When the last tab's content has
        /// loaded, selection returns to the first tab. This throws if TalmetraHost has no TabItem.
        /// </summary>
        private void LoadTalmetraHost()
        {
            var lastFrameworkElement = (FrameworkElement)TalmetraHost.Items.OfType<TabItem>().LastOrDefault().Content;
            lastFrameworkElement.Loaded += last_Loaded;

            foreach (TabItem item in TalmetraHost.Items)
            {
                TalmetraHost.SelectedItem = item;
            }
        }

        /// <summary>
        /// The handler is detached after one run, so it does not pile up across repeated checks.
        /// </summary>
        private void last_Loaded(object sender, RoutedEventArgs e)
        {
            TalmetraHost.SelectedIndex = 0;
            ((FrameworkElement)sender).Loaded -= last_Loaded;
        }
    }
}
