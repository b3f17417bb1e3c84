/*
 * Code-behind for the worker form, bound to an IWorkerViewModel.
 */
using LANBEREL.Utility.MVVM;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism;

namespace LANBEREL.OrgStructure.Module.Views
{
    /// <summary>
    /// Interaction logic for WorkerView.xaml
    /// </summary>
    internal partial class WorkerView : BaseView<IWorkerViewModel>
    {
        /// <summary>
        /// The view model is handed to BaseView before InitializeComponent loads the XAML.
        /// </summary>
        public WorkerView(IWorkerViewModel model)
            : base(model)
        {
            InitializeComponent();
        }
    }
}
