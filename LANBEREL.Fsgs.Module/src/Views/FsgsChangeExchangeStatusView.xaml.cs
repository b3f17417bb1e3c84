/*
 * Code-behind for FsgsChangeExchangeStatusView: the constructor hands the injected
 * IFsgsChangeExchangeStatusViewModel to its base class, then loads the content defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;


namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для FsgsChangeExchangeStatusView.xaml
    /// </summary>
    internal partial class FsgsChangeExchangeStatusView
    {
        #region Constructors and Destructors

        public FsgsChangeExchangeStatusView(IFsgsChangeExchangeStatusViewModel viewModel)
            : base(viewModel)
        {
            this.InitializeComponent();
        }

        #endregion
    }
}
