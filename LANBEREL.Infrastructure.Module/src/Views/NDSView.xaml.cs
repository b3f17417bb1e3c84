/*
 * Code-behind for the NDS view: it receives an INDSViewModel through its constructor, passes it to
 * BaseView, then builds the XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;


namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for NDSView.xaml
    /// </summary>
    partial class NDSView : BaseView<INDSViewModel>
    {
        public NDSView(INDSViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
