/*
 * Code-behind for the attachments list: the container supplies the view model, which is handed to
 * BaseView before InitializeComponent loads the XAML.
 */
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Talrefen.Module.Views
{
    /// <summary>
    ///   Логика взаимодействия для AttachmentsListView.xaml
    /// </summary>
    public partial class AttachmentsListView : BaseView<IAttachmentsListViewModel>
    {
        public AttachmentsListView(IAttachmentsListViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }



}
