/*
 * Code-behind for the incoming-document attachments view: the constructor passes the injected view
 * model to the BaseView base constructor and then loads the XAML-defined content.
 */
using System.Windows.Controls;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для TaxIncomingDocumentAttachmentsListView.xaml
    /// </summary>
    internal partial class TaxIncomingDocumentAttachmentsListView : BaseView<ITaxIncomingDocumentAttachmentsListViewModel>
    {
        public TaxIncomingDocumentAttachmentsListView(ITaxIncomingDocumentAttachmentsListViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
