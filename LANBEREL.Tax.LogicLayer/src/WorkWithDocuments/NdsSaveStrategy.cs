/*
 * Saves a main document together with a set of included documents in one new transaction. It does
 * not use the base strategy: it keeps its own copy of the renaming and ИдФайл rewrite. Instead of
 * attachment sync and reporting data, it passes the included documents from the parameter catalog
 * to a content sync strategy. Within the scope, the main document is saved first; then related
 * documents that are no longer included are deleted, each included document is saved, and only
 * then is the scope committed. Configure must come before either SaveDocument overload, since both
 * read the catalog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;


namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Стратегия сохранения НДС
    /// </summary>
    public class NdsSaveStrategy: IDocumentSaveStrategy,IConfiguredDocumentSaveStrategy
    {
        #region Внутренние переменные класса //--------------------------------------

        /// <summary>
        /// Параметры для сохранения
        /// </summary>
        IParamsCatalog<DocumentSaveParams> _saveParameters = null;        

        #endregion Внутренние переменные класса

        #region Конструктор //-------------------------------------------------------

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public NdsSaveStrategy(LANBEREL.Tax.DAL.Services.ITaxUoWService uowService, ITaxDalFacade dalFacade, IDocumentContentSyncStrategy syncStrategy)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _syncStrategy = syncStrategy;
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
            // chained.
            _saveParameters = parameters;
            return this;
        }

        #endregion IConfiguredDocumentSaveStrategy Members

        #region IDocumentSaveStrategy Members //-------------------------------------

        /// <summary>
        /// Сохраняет новый документ в БД
        /// </summary>
        /// <param name="document">Документ с заполненной телеметрией</param>
        /// <param name="afterUpdateAction">Действие после обновления</param>
        public void SaveDocument(IDocument document, Stream newDocumentContent, System.Action<IDocument> afterUpdateAction)
        {
            // Replaces the body with the whole new stream, truncating it first so that no old tail
            // remains. The body is then rewound so the ИдФайл rewrite reads from the start.
            // Identifiers are always refreshed on this path.
            newDocumentContent.Position = 0;
            document.Content.SetLength(0);

            newDocumentContent.StreamCopyTo(document.Content);
            document.Content.Position = 0;

            SpecialUpdateAction(document, true);
            using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.UseAlwaysNewTransaction))
            {
                IDocumentRepository docRep = _dalFacade.Repositories.DocumentRepository;
                // IncludedDocuments may be absent. The as cast then yields null, which the sync
                // strategy receives as is, and which SaveIncludedDocuments treats as nothing to
                // delete or save.
                IEnumerable<IDocument> includedDocuments = _saveParameters.GetParameter(DocumentSaveParams.IncludedDocuments) as IEnumerable<IDocument>;
                _syncStrategy.SyncDocumentContent(document, includedDocuments);
                //Сохраняем документ
                docRep.Save(document);
                // Included documents are handled after the main save and before Commit, so the
                // deletions, their saves and the main save are committed together.
                SaveIncludedDocuments(document, includedDocuments);

                scope.Commit();

                //выполняем действие после обновления
                afterUpdateAction(document);
            }
        }

        /// <summary>
        /// Сохраняет новый документ в БД
        /// </summary>
        /// <param name="document">Документ с заполненной телеметрией</param>
        /// <param name="afterUpdateAction">Действие после обновления</param>
        /// <param name="needRefreshIdentifiers">Необходимо генерировать новое имя документа или использовать имя из документа</param>
        public void SaveDocument(IDocument document, Action<IDocument> afterUpdateAction, bool needRefreshIdentifiers)
        {
            // Same flow as the stream overload, but on the document's current content; identifiers
            // are regenerated only when requested.
            document.Content.Position = 0;
            SpecialUpdateAction(document, needRefreshIdentifiers);

            using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.UseAlwaysNewTransaction))
            {
                IDocumentRepository docRep = _dalFacade.Repositories.DocumentRepository;
                IEnumerable<IDocument> includedDocuments = _saveParameters.GetParameter(DocumentSaveParams.IncludedDocuments) as IEnumerable<IDocument>;
                _syncStrategy.SyncDocumentContent(document, includedDocuments);
                //Сохраняем документ
                docRep.Save(document);
                SaveIncludedDocuments(document, includedDocuments);

                scope.Commit();

                //выполняем действие после обновления
                afterUpdateAction(document);
            }
        }

        #endregion IDocumentSaveStrategy Members

        #region Внутренние переменные класса //--------------------------------------

        /// <summary>
        /// Collaborators set in the constructor. The sync strategy gets the main document and the
        /// included documents before the main document is saved.
        /// </summary>
        LANBEREL.Tax.DAL.Services.ITaxUoWService _uowService;
        ITaxDalFacade _dalFacade;
        IDocumentContentSyncStrategy _syncStrategy;

        #endregion Внутренние переменные класса


        #region private function // -------------------------------------------------

        /// <summary>
        /// Действие которое производится со всем сохранением документа (при любом из его видов)
        /// </summary>
        protected virtual void SpecialUpdateAction(IDocument doc, bool needRefreshIdentifiers)
        {
            //Формируем новое имя, если задано
            if (needRefreshIdentifiers)
            {
                // Same rule as in the base strategy: NameGenerator must hold a Func<string>, and
                // the generated name without its extension becomes ИдФайл.
                string fileName = (_saveParameters.GetParameter(DocumentSaveParams.NameGenerator) as Func<string>)();
                doc.Name = doc.OriginalName = fileName;
                UpdateDocumentIdentifier(doc.Content, Path.GetFileNameWithoutExtension(fileName));
            }
            doc.SessionIdentifier = System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Loads the root element from the current position and writes it back in windows-1251,
        /// replacing ИдФайл only if that attribute is present. The position is restored afterwards.
        /// The same rewrite is applied to each included document.
        /// </summary>
        protected virtual void UpdateDocumentIdentifier(Stream content, string newIdentifier)
        {
            //Сохраняем текущую позицию
            long currentPosition = content.Position;

            //Гененрируем xmld
            using (XmlReader rdr = XmlReader.Create(content))
            {
                XElement el = XElement.Load(rdr);
                // The new XML can be shorter than the old, so without truncation old trailing
                // bytes would follow the new root.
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
        /// Returns without deleting or saving anything if either the included list or the form info
        /// for the main document is missing.
        /// </summary>
        private void SaveIncludedDocuments(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
        {
            if (includedDocuments.IsNull())
            {
                return;
            }
            IFormInfo mainDocFormInfo = _saveParameters.GetParameter(DocumentSaveParams.DocumentFormInfo) as IFormInfo;
            if (mainDocFormInfo.IsNull())
            {
                return;
            }
            var relatedDocPram = new TaxDocumentQueryParam() { RelatedForDocument = mainDocument };
            // Deletion candidates are documents related to the main one whose KND matches an
            // include entry of the form, whose version matches when that entry names a version,
            // and whose Identifier is not in the new list. Example: the includes list KND K with
            // no version, related documents A and B have KND K, and the list holds only B; A is
            // deleted and B is saved again. The query is deferred and runs when the loop
            // enumerates it.
            var docsToDelete = from d in _dalFacade.Repositories.DocumentRepository.Query(relatedDocPram)
                               where mainDocFormInfo.Includs.Any(f => f.KND == d.Knd
                                   && (!f.Version.HasValue || f.Version.Value == d.Version))
                               where !includedDocuments.Any(x => x.Identifier == d.Identifier)
                               select d;

            foreach (IDocument docToDelete in docsToDelete)
            {
                _dalFacade.Repositories.DocumentRepository.Delete(docToDelete);
            }

            // Each included document is rewound and its ИдФайл set to its OriginalName without the
            // extension, so "part_2.xml" gives "part_2", before the document is saved.
            foreach (IDocument included in includedDocuments)
            {
                included.Content.Position = 0;
                UpdateDocumentIdentifier(included.Content, Path.GetFileNameWithoutExtension(included.OriginalName));
                _dalFacade.Repositories.DocumentRepository.Save(included);
            }
        }
             

        #endregion private function
    }
}
