/*
 * Code-behind for a WPF view that hands its view model to the base class and then loads the XAML
 * markup.
 */
using System.Windows;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.MVVM;
using NameValueCollection = System.Collections.Specialized.NameValueCollection;

namespace LANBEREL.Tax.Module.Views
{
    public partial class AnswerForInventoryView
    {
        public AnswerForInventoryView(IAnswerForInventoryViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }

}
