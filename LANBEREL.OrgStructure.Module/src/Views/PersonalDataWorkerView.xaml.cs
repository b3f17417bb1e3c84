/*
 * Code-behind that takes its view model by constructor injection, hands it to BaseView, and then
 * builds the layout that the XAML declares.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.OrgStructure.Module.Views
{
    /// <summary>
    /// Interaction logic for PersonalDataWorkerView.xaml
    /// </summary>
    internal partial class PersonalDataWorkerView : BaseView<IPersonalDataWorkerViewModel>
    {
        public PersonalDataWorkerView(IPersonalDataWorkerViewModel model)
            : base(model)
        {
            InitializeComponent();
        }
    }
}
