using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для TaxInfoRequestViewParamsView.xaml
    /// </summary>
    public partial class TaxInfoRequestParamsView : BaseView<ITaxInfoRequestParamsViewModel>
    {
        public TaxInfoRequestParamsView(ITaxInfoRequestParamsViewModel viewModel): base(viewModel)
        {
            InitializeComponent();
        }
    }
}
