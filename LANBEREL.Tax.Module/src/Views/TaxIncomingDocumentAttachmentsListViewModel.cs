/*
 * Lists the attachments of an incoming document and lets the user open or save each one, or save
 * all of them into a chosen folder. SetMainDocument must be called first. It stores the document
 * in the inherited _document field, wraps each attachment in an adapter with its own open and save
 * commands, and registers the save-all command. The open, save and dialog members come from
 * BaseAttachmentsListViewModel, so this class adds only the per-document setup and the bulk save.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.Module.Views
{
    internal class TaxIncomingDocumentAttachmentsListViewModel : BaseAttachmentsListViewModel, ITaxIncomingDocumentAttachmentsListViewModel
    {
        public TaxIncomingDocumentAttachmentsListViewModel(ITaxUoWService uowService, ITaxDalFacade dalFacade, IEventAggregator eventAggregator, IHostContentFactory hostFactory,
            IRegionManager regionManager, IFormSchemasFacade schemasFacade, IDocumentInfoFactory docInfoFactory,
            ILoggerFacade logger, ITaxPrintFacade printFacade, IDocumentParamsCatalogFactory paramsFactory)
            : base(uowService, dalFacade, eventAggregator, hostFactory, regionManager, schemasFacade, docInfoFactory, logger, printFacade, paramsFactory)
        { }

        public IEnumerable<IAttachmentAdapter> Attachments { get; private set; }

        public bool KeepAlive { get { return false; } }

        /// <summary>
        /// Each call rebuilds the whole list and replaces the save-all command, then raises change
        /// notifications for both so bindings pick up the new objects. Adapters are labelled with
        /// each attachment's OriginalName.
        /// </summary>
        public void SetMainDocument(IDocument incomingDocument)
        {
            _document = incomingDocument;
            ICollection<IAttachmentAdapter> attachments = new List<IAttachmentAdapter>();
            foreach (var attInfo in _document.Attachments)
            {
                // Each adapter gets a fresh command collection, and both of its commands take the
                // adapter as their parameter.
                ICommandCollection commands = new CommandCollection();
                commands["OpenAttachment"] = new DelegateCommand<IAttachmentAdapter>(this.OpenAttachment);
                commands["SaveAttachmentCommand"] = new DelegateCommand<IAttachmentAdapter>(this.HandleSaveAttachment);

                attachments.Add(new StandardAttachmentAdapter(attInfo, attInfo.OriginalName, commands));
            }

            Commands["SaveAllAttachmentsCommand"] = new DelegateCommand(this.SaveAllAttachments);
            Attachments = attachments;
            RaisePropertyChanged(() => Attachments);
            RaisePropertyChanged(() => Commands);
        }

        private void SaveAllAttachments()
        {
            var browser = new FolderBrowserDialog
            {
                Description = "Выберите директорию для сохранения"
            };
            // Cancelling the folder dialog saves nothing and shows no message.
            if (browser.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The first exception stops the loop: attachments already saved stay on disk
                    // and the rest are skipped. The success message appears only if every save
                    // completes.
                    foreach (var attInfo in _document.Attachments)
                    {
                        var path = System.IO.Path.Combine(browser.SelectedPath, System.IO.Path.GetFileName(attInfo.OriginalName));
                        SaveAttachment(attInfo, path);
                    }
                    InfoDialog.Raise(Text.SaveAttachmentsSuccess);
                }
                catch (System.Exception ex)
                {
                    ErrorDialog.Raise(string.Format( Text.SaveAttachmentsError, ex.Message));
                }
            }
        }
    }
}
