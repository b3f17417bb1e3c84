/*
 * Code-behind for an MVVM view: the constructor gives the injected view model to BaseView and then
 * loads the XAML-defined content.
 */
using LANBEREL.Utility.MVVM;
using System.Windows.Controls;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для InformationCollectionFormView.xaml
    /// </summary>
    public partial class InformationCollectionFormView : BaseView<IInformationCollectionFormViewModel>
    {
        public InformationCollectionFormView(IInformationCollectionFormViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
