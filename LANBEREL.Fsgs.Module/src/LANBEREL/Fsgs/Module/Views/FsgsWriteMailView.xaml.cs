/*
 * Code-behind for the mail-writing view: it passes the injected view model to BaseView and builds
 * the XAML-defined content.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// FsgsWriteMailView.xaml
    /// </summary>
    public partial class FsgsWriteMailView : BaseView<IFsgsWriteMailViewModel>
    {
        public FsgsWriteMailView(IFsgsWriteMailViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
