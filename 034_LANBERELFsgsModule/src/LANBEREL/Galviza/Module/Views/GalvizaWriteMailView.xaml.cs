using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using LANBEREL.Galviza.LogicLayer.WorkWithContacts.Entites;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Galviza.Module.Views
{
    /// <summary>
    /// GalvizaWriteMailView.xaml
    /// </summary>
    public partial class GalvizaWriteMailView : BaseView<IGalvizaWriteMailViewModel>
    {
        /// <summary>
        /// The view model is injected and passed to BaseView before the XAML is initialised.
        /// </summary>
        public GalvizaWriteMailView(IGalvizaWriteMailViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
