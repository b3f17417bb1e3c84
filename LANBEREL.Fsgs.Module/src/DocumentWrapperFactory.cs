/*
 * Wraps attached documents so that opening them is deferred until a caller invokes the wrapper's
 * OpenAction. The factory builds each wrapper with a closure over the document. When the action
 * runs, the document's stream is written to a new, uniquely named temporary folder under its
 * original file name. The file is then launched through the shell, so the program associated with
 * its extension opens it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.Services;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Repository.DAL.Entities;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.Module
{
    /// <summary>
    /// Класс, представляющий обертку для вложенного файла
    /// </summary>
    public class DocumentWrapper : IDocumentWrapper
    {
        /// <summary>
        /// The open action is stored as given and is not run here.
        /// </summary>
        public DocumentWrapper(IDocument document, Action<Func<IRegion>> open)
        {
            Document = document;
            OpenAction = open;
        }

        public IDocument Document { get; set; }


        public Action<Func<IRegion>> OpenAction { get; private set; }
    }

    /// <summary>
    /// Класс, представляющий фабрику оберток для вложенных файлов
    /// </summary>
    public class DocumentWrapperFactory : IDocumentWrapperFactory
    {
        IFsgsFormDetectService _formDetectService;
        IRegionManager _regionManager;
        IEventAggregator _eventAggregator;
        IFsgsDalFacade _dalFacade;

        public DocumentWrapperFactory(
            IFsgsFormDetectService formDetectService,
            IRegionManager regionManager,
            IEventAggregator eventAggregator,
            IFsgsDalFacade dalFacade)
        {
            _formDetectService = formDetectService;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
        }

        #region IDocumentWrapperFactory Members

        /// <summary>
        /// The lambda captures Document, so each wrapper opens the document it was created for.
        /// </summary>
        public IDocumentWrapper CreateAttachmentInfo(IDocument Document, IConnection connection)
        {
            return new DocumentWrapper(
                Document,
                x =>
                {
                    this.OpenFile(Document);
                });
        }

        #endregion

        private void OpenFile(IDocument Document)
        {
            System.IO.Stream docStream = Document.Content;
            String docName = Document.FileName;

            // Rewinds the stream so the copy below starts at byte zero even if the content was
            // read before.
            docStream.Position = 0;

            try
            {
                // GetTempFileName creates a uniquely named empty file in the temp folder; its name
                // without the extension is reused as a folder name, so two documents with the same
                // file name never overwrite each other.
                string tempPath = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Path.GetTempFileName()));
                Directory.CreateDirectory(tempPath);
                // GetFileName keeps only the last path segment of the stored name, so the file is
                // always created inside tempPath.
                string outFilePath = Path.Combine(tempPath, Path.GetFileName(docName));
                using (FileStream outputfileStream = File.Create(outFilePath))
                {
                    docStream.Position = 0;
                    docStream.StreamCopyTo(outputfileStream);
                }
                var startInfo = new ProcessStartInfo(outFilePath);
                // With ErrorDialog set, Windows shows its own error dialog if the file cannot be
                // opened, for example when no program is associated with the extension.
                startInfo.ErrorDialog = true;
                Process.Start(startInfo);
            }
            catch (Win32Exception win32Exception)
            {
                //If user cancels either the UAC window or the RunAs window, Win32 exception is thrown
                // We will simply ignore. Ideally, we should let the user know!
                int nErrorCode = win32Exception.NativeErrorCode;
                // Every other native error code is rethrown to whoever invoked OpenAction;
                // exceptions other than Win32Exception are not caught at all.
                if (nErrorCode != 0x4C7)
                    throw;
            }
        }
    }
}
