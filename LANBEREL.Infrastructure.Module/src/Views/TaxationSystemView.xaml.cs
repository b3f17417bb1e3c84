/*
 * Code-behind for a WPF view that receives its ITaxationSystemViewModel through the constructor,
 * passes it to BaseView, then builds the XAML-defined content with InitializeComponent.
 */
using LANBEREL.Utility.MVVM;
using System.Diagnostics.CodeAnalysis;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for TaxationSystemView.xaml
    /// </summary>
      internal partial class TaxationSystemView : BaseView<ITaxationSystemViewModel>
    {
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public TaxationSystemView(ITaxationSystemViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();

        }
    }
}
