/*
 * Code-behind that passes the injected view model to the base view and loads the XAML-defined
 * layout.
 */
using LANBEREL.Tax.Module.Views;
using System.Windows.Controls;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Interaction logic for SimpleBuhReorgAttachmentsView.xaml
    /// </summary>
    public partial class SimpleBuhReorgAttachmentsView
    {
        public SimpleBuhReorgAttachmentsView(ISimpleBuhReorgAttachmentsViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
