/*
 * Builds wrappers for attachment info whose open action decides, only when it is invoked, how to
 * show the attachment. XML content with a recognized form name becomes a document. That document
 * is shown by navigating the supplied region to the attachment view and publishing an event with
 * the document, connection and form name. Anything else, and any document that ends up without
 * content, is written to a fresh temporary folder and started with the program the system
 * associates with its file name.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.LogicLayer.Entities;
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Utility.Extensions;
using LANBEREL.FormInfrastructure.Services;

namespace LANBEREL.Pfr.Module {
    /// <summary>
    /// Имплементация фабрики оберток для информации о документах
    /// </summary>
    public class DocumentInfoWrapperFactory : IDocumentInfoWrapperFactory {
        private readonly IPfrFormDetectService _formDetectService;
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IPfrDalFacade _dalFacade;

        /// <summary>
        /// Конструктор фабрики
        /// </summary>
        /// <param name="formDetectService">Сервис для определения типа формы у вложения</param>
        /// <param name="regionManager">Сервис для навигации</param>
        /// <param name="eventAggregator">Сервис для генерации событий</param>
        /// <param name="dalFacade">Фасад DAL ПФР</param>
        public DocumentInfoWrapperFactory(IPfrFormDetectService formDetectService, IRegionManager regionManager, IEventAggregator eventAggregator, IPfrDalFacade dalFacade) {
            _formDetectService = formDetectService;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// Создает обертку для информации о вложении
        /// </summary>
        /// <param name="documentInfo">Информация о вложении</param>
        /// <param name="connection">Связь</param>
        /// <returns>Обертка для информации о вложении</returns>
        public IDocumentInfoWrapper CreateAttachmentInfo(IDocumentInfo documentInfo, IConnection connection) {
            // The lambda captures documentInfo and connection, so the wrapper's action needs only
            // the region function, and nothing is opened until that action runs.
            return new DocumentInfoWrapper(documentInfo, x => OpenFile(x, documentInfo, connection));
        }

        private void OpenFile(Func<IRegion> regionFunc, IDocumentInfo documentInfo, IConnection connection) {
            Stream content = documentInfo.DocumentContent;
            string fileName = documentInfo.OriginalFileName;
            // Rewinds the stream so that XML detection and form detection read it from the start,
            // wherever earlier readers left it.
            content.Position = 0;
            if (content.IsXml()) {
                string formName = _formDetectService.GetFormName(content);
                if (!string.IsNullOrEmpty(formName)) {
                    IDocument document;
                    if (documentInfo.IsDocumentInStore) {
                        //документ уже в БД
                        document = documentInfo.CreateDocument(_dalFacade, null, null);
                    }
                    else {
                        //документ еще только в реальном времени, 
                        //загружаем, иначе бы показали отчет не вложенный
                        document = documentInfo.CreateDocument(_dalFacade, null, connection);
                        // Existing content is cleared first, so the copy in 65536-byte blocks
                        // replaces what the new document held instead of adding to it.
                        document.ClearContent();
                        content.StreamCopyTo(document.Content, 65536);
                    }
                    if (document != null && document.Content != null) {
                        // The region function is called only here, so the target region is
                        // resolved at the moment of opening.
                        _regionManager.RequestNavigate(regionFunc().Name, ViewNames.AttachmentView);
                        _eventAggregator.GetEvent<ShowAttachmentEvent>().Publish(
                            new ShowAttachmentEventArg {
                                Connection = connection,
                                Document = document,
                                FormName = formName,
                            });
                        // Returning here skips the temporary-file path entirely.
                        return;
                    }
                    //если мы тут, значит проблемы в обработке потока для записи в БД -
                     //будем сохранять во временный файл и открывать связанной программой
                }
            }
            try {
                // Путь к файлу
                string tempFileName = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Path.GetTempFileName()));
                Directory.CreateDirectory(tempFileName);
                string attachmentFileName = Path.Combine(tempFileName, Path.GetFileName(fileName));
                // файл
                using (var f = System.IO.File.Create(attachmentFileName)) {
                    // Rewound again because form detection or the copy into the document may have
                    // moved the stream position.
                    content.Position = 0;
                    content.StreamCopyTo(f, 4096);
                }
                // запустить необходимую программу
                var pi = new System.Diagnostics.ProcessStartInfo(attachmentFileName) { ErrorDialog = true };
                System.Diagnostics.Process.Start(pi);
            }
            catch (System.ComponentModel.Win32Exception ex) {
                // Only a Win32 error with native code 1223 is swallowed. Every other start
                // failure, and any IO exception from writing the file, reaches the caller.
                if (ex.NativeErrorCode != 1223) {
                    throw;
                }
            }
        }
    }
}
