/*
 * Code-behind for a WPF view that takes its IStartLetterCreationViewModel through the constructor,
 * hands it to BaseView, then loads the XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Infrastructure.Interface.Modules;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    public partial class StartLetterCreationView : BaseView<IStartLetterCreationViewModel>
    {
        #region Constructors

        public StartLetterCreationView(IStartLetterCreationViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        #endregion Constructors
    }
}
