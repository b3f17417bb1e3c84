/*
 * Saves a tax document to the database in a unit-of-work scope that always opens a new
 * transaction. Configure supplies the parameter catalog, and then either SaveDocument overload
 * runs; the stream overload copies the new content in and continues with the other overload, with
 * identifiers refreshed. Outside the transaction, the overridable SpecialUpdateAction renames the
 * document and rewrites the ИдФайл attribute of the XML root, and attachments are synced. Inside
 * it, reporting data are rebuilt, the document is saved, the scope is committed and the caller's
 * callback is run.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;

using Microsoft.Practices.Prism.Logging;

using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.UnitOfWork;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Базовый функционал для стратегий сохранения документов
    /// </summary>
    public class BaseDocSaveStrategy: IDocumentSaveStrategy,IConfiguredDocumentSaveStrategy
    {        
        #region Защищенные переменные //--------------------------------------------

        /// <summary>
        /// Protected so that derived strategies can write to the same log; it is set once, in the
        /// constructor.
        /// </summary>
        protected readonly ILoggerFacade _logger;

        #endregion Защищенные переменные
        
        #region Внутренние переменные класса //--------------------------------------?

        /// <summary>
        /// Параметры для сохранения
        /// </summary>
        IParamsCatalog<DocumentSaveParams> _saveParameters = null;
        /// <summary>
        /// Токен работы с БД
        /// </summary>
        LANBEREL.Tax.DAL.Services.ITaxUoWService _uowService;
        /// <summary>
        /// Фасад работы с БД
        /// </summary>
        ITaxDalFacade _dalFacade;
        /// <summary>
        /// Сервис прикрепленных файлов к документу
        /// </summary>
        IAttachmentsService _attachmentsService;
        /// <summary>
        /// Сервис управления отчетными данными
        /// </summary>
        IReportingDataManageService _reportingDataManageService;

        #endregion Внутренние переменные класса

        #region Конструктор //-------------------------------------------------------

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="dalFacade">Фасад работы с БД</param>
        public BaseDocSaveStrategy(LANBEREL.Tax.DAL.Services.ITaxUoWService uowService, ITaxDalFacade dalFacade, IReportingDataManageService reportingDataManageService, IAttachmentsService attachmentsService, ILoggerFacade logger)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _reportingDataManageService = reportingDataManageService;
            _attachmentsService = attachmentsService;
            _logger = logger;
        }

        #endregion Конструктор

        #region IConfiguredDocumentSaveStrategy Members //---------------------------

        /// <summary>
        /// Конфигурирует стратегию
        /// </summary>
        /// <param name="parameters">Параметры да сохранения</param>
        public IConfiguredDocumentSaveStrategy Configure(IParamsCatalog<DocumentSaveParams> parameters)
        {
            // Keeps the catalog by reference and returns this, so configuration and saving can be
            // chained. Call it before any save that refreshes identifiers, or reading the name
            // generator fails.
            _saveParameters = parameters;
            return this;
        }
        
        #endregion IConfiguredDocumentSaveStrategy Members

        #region IDocumentSaveStrategy Members // ----------------------------------

        /// <summary>
        /// The source is rewound so that all of it is copied, and the target is truncated first so
        /// that shorter new content leaves no tail of old bytes. Identifiers are always refreshed
        /// on this path.
        /// </summary>
        public void SaveDocument(IDocument document, Stream newDocumentContent, System.Action<IDocument> afterUpdateAction)
        {
            newDocumentContent.Position = 0;
            document.Content.SetLength(0);
            newDocumentContent.StreamCopyTo(document.Content);
            SaveDocument(document, afterUpdateAction, needRefreshIdentifiers: true);
        }

        /// <summary>
        /// Сохраняет документ в БД
        /// </summary>
        /// <param name="document">Документ с заполненной телеметрией</param>
        /// <param name="afterUpdateAction">Действие после обновления</param>
        /// <param name="needRefreshIdentifiers">Необходимо генерировать новое имя документа или использовать имя из документа</param>
        public void SaveDocument(IDocument document, System.Action<IDocument> afterUpdateAction, bool needRefreshIdentifiers)
        {

            // Debug trace of each attachment's name, length, stream position and identifier. The
            // same trace is repeated after syncing and after saving, so the three states can be
            // compared in the log.
            foreach (var attachment in document.Attachments)
            {
                _logger.Log(string.Format("Вложение {0} перед синхронизацией при сохранении, размер {1}, позиция {2}, идентификатор {3}", attachment.OriginalName, attachment.Content.Length, attachment.Content.Position, attachment.Identifier), Category.Debug, Priority.Low);
            }

            // Rewound because UpdateDocumentIdentifier reads the XML from the stream's current
            // position, and the caller may have left that position anywhere.
            document.Content.Position = 0;
            //Выполняем специфические для метода сохранения действия

            SpecialUpdateAction(document, needRefreshIdentifiers);

            // Attachments are synced only when identifiers were regenerated, and only after
            // SpecialUpdateAction has renamed the document and rewritten its content.
            if (needRefreshIdentifiers)
            {
               _attachmentsService.SyncAttachments(document);
            }

            // A fresh transaction is opened even if the caller already holds one. If filling
            // reporting data or Save throws, Commit is never reached.
            using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.UseAlwaysNewTransaction))
            {
                IDocumentRepository docRep = _dalFacade.Repositories.DocumentRepository;
                
                FillReportingDataInfo(document);

                foreach (var attachment in document.Attachments)
                {
                    _logger.Log(string.Format("Вложение {0} после синхронизации при сохранении, размер {1}, позиция {2}, идентификатор {3}", attachment.OriginalName, attachment.Content.Length, attachment.Content.Position, attachment.Identifier), Category.Debug, Priority.Low);
                }

                //Сохраняем документ в БД
                docRep.Save(document);

                // The callback runs only after a successful Commit, while still inside the scope.
                scope.Commit();

                //выполняем действие после обновления
                afterUpdateAction(document);
            }

            foreach (var attachment in document.Attachments)
            {
                _logger.Log(string.Format("Вложение {0} после сохранения, размер {1}, позиция {2}, идентификатор {3}", attachment.OriginalName, attachment.Content.Length, attachment.Content.Position, attachment.Identifier), Category.Debug, Priority.Low);
            }
        }

        #endregion IDocumentSaveStrategy Members

        #region private function // -------------------------------------------------

        /// <summary>
        /// Действие которое производится со всем сохранением документа (при любом из его видов)
        /// </summary>
        protected virtual void SpecialUpdateAction(IDocument doc, bool needRefreshIdentifiers)
        {
            //Формируем новое имя, если задано
            if (needRefreshIdentifiers)
            {
                // NameGenerator must hold a Func<string>; if it is missing or of another type, the
                // as cast yields null and the call throws. Example: a generated "report_01.xml"
                // becomes both Name and OriginalName, and "report_01" goes into ИдФайл.
                string fileName = (_saveParameters.GetParameter(DocumentSaveParams.NameGenerator) as Func<string>)();
                doc.Name = doc.OriginalName = fileName;
                UpdateDocumentIdentifier(doc.Content, Path.GetFileNameWithoutExtension(fileName));
            }
            // A new GUID is assigned on every save, whether or not identifiers were refreshed.
            doc.SessionIdentifier = System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Loads the root element from the current position and writes it back in windows-1251,
        /// setting ИдФайл only if the root already has that attribute; none is added when it is
        /// absent. The stream is rewritten even when nothing changes, and the old position is
        /// restored afterwards.
        /// </summary>
        protected virtual void UpdateDocumentIdentifier(Stream content, string newIdentifier)
        {
            //Сохраняем текущую позицию
            long currentPosition = content.Position;

            //Гененрируем xmld
            using (XmlReader rdr = XmlReader.Create(content))
            {
                XElement el = XElement.Load(rdr);
                // The new XML can be shorter than the old; without truncation, old trailing bytes
                // would remain after the new root.
                content.SetLength(0);   //Обязательно!
                content.Position = 0;
                using (XmlWriter writer = XmlWriter.Create(content, new XmlWriterSettings() { Encoding = Encoding.GetEncoding("windows-1251") }))
                {
                    XAttribute att = el.Attribute("ИдФайл");
                    if (att.IsNotNull())
                    {
                        att.Value = newIdentifier;
                    }
                    el.Save(writer);
                    writer.Close();
                }
            }

            //Устанавливаем прошлую позицию
            content.Position = currentPosition;
        }

        /// <summary>
        /// Clears the document's existing entries before adding those computed by the service, so
        /// repeated saves replace the entries rather than accumulate them.
        /// </summary>
        private void FillReportingDataInfo(IDocument document)
        {
            var reportingDatas = _reportingDataManageService.GetReportingDataInfos(document);
            document.ClearReportingDatas();
            foreach (var d in reportingDatas) 
                document.AddReportingData(d.SourceID, d.Value, d.GroupIdentifier);
        }

        #endregion private function
    }
}
