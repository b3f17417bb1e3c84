/*
 * Code-behind for a view over an IInventoryAttachViewModel that loads its XAML layout and, as a
 * sum field is typed into, rewrites commas as dots so either key can serve as the decimal
 * separator.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для InventoryAttachmentsView.xaml
    /// </summary>
    public partial class InventoryAttachmentsView : BaseView<IInventoryAttachViewModel>
    {
        #region Constructors

        public InventoryAttachmentsView(IInventoryAttachViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        #endregion

        private void Sum_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox) sender;
            int pos = txt.SelectionStart;
            // Assigning Text raises TextChanged once more, but that pass finds no comma and
            // changes nothing; the saved caret position is put back afterwards.
            txt.Text = txt.Text.Replace(',', '.');
            txt.SelectionStart = pos;
        }
    }
}
