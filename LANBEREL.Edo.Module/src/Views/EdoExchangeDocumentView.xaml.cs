/*
 * Code-behind for the exchange document view: the view model is passed to the base view, and then
 * the XAML is loaded.
 */
using System.Windows.Controls;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using System.Windows;

namespace LANBEREL.Edo.Module.Views
{
    public partial class EdoExchangeDocumentView : BaseView<IEdoExchangeDocumentViewModel>
    {
        public EdoExchangeDocumentView(IEdoExchangeDocumentViewModel model)
            : base(model)
        {
            InitializeComponent();
        }
    }
}
