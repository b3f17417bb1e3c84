/*
 * Saves a tax document together with its included documents inside one read-write unit of work.
 * Configure must run first, since each save reads the name generator, the included-document list
 * and the form info from the stored catalog. A save optionally renames the document and rewrites
 * its root ИдФайл, then gives it a new session identifier. It then deletes stale related
 * documents, rewrites and saves each included document, and syncs the main content with them.
 * Finally it saves the main document, commits and calls the callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using LANBEREL.FormInfrastructure;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Collections;
using System.Text;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    public class RegistrySaveStrategy : IDocumentSaveStrategy, IConfiguredDocumentSaveStrategy
    {
        private IParamsCatalog<DocumentSaveParams> _saveParameters;
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;
        private readonly IDocumentContentSyncStrategy _syncStrategy;

        public RegistrySaveStrategy(ITaxUoWService uowService, ITaxDalFacade dalFacade, IDocumentContentSyncStrategy syncStrategy)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _syncStrategy = syncStrategy;
        }

        public IConfiguredDocumentSaveStrategy Configure(IParamsCatalog<DocumentSaveParams> parameters)
        {
            _saveParameters = parameters;
            return this;
        }

        /// <summary>
        /// Синхронное сохранение документа в базе данных
        /// </summary>
        /// <param name="document">Сохраняемый документ</param>
        /// <param name="newDocumentContent">Новый контент документа</param>
        /// <param name="afterUpdateAction">Действие, выполняемое после сохранения в базе</param>
        public void SaveDocument(IDocument document, Stream newDocumentContent, Action<IDocument> afterUpdateAction)
        {
            // The supplied stream fully replaces the stored content: the target is truncated,
            // filled from the start of the source and rewound. Identifiers are always refreshed on
            // this path.
            newDocumentContent.Position = 0;
            document.Content.SetLength(0);
            newDocumentContent.StreamCopyTo(document.Content);
            document.Content.Position = 0;
            SpecialUpdateAction(document, true);
            using (IUnitOfWorkScope scope = _uowService.GetReadWriteScope(false))
            {
                IDocumentRepository docRepo = _dalFacade.Repositories.DocumentRepository;
                var includedDocuments = _saveParameters.GetParameter(DocumentSaveParams.IncludedDocuments) as IEnumerable<IDocument>;
                //Синхронизируем содержимое основного документа с включаемыми документами
                SaveIncludedDocuments(document, includedDocuments);
                // Because this comes after SaveIncludedDocuments, the sync reads the refreshed
                // identifiers. For example, an included OriginalName R.xml yields ИдФайл R, which
                // a registry sync strategy writes into the main document as R.xml.
                _syncStrategy.SyncDocumentContent(document, includedDocuments);
                docRepo.Save(document);
                scope.Commit();
                // The callback runs only after a successful commit.
                afterUpdateAction(document);
            }
        }

        public void SaveDocument(IDocument document, Action<IDocument> afterUpdateAction, bool needRefreshIdentifiers)
        {
            // This overload keeps the content already in the document and renames it only when
            // needRefreshIdentifiers is true.
            document.Content.Position = 0;
            SpecialUpdateAction(document, needRefreshIdentifiers);
            using (IUnitOfWorkScope scope = _uowService.GetReadWriteScope(false))
            {
                IDocumentRepository docRepo = _dalFacade.Repositories.DocumentRepository;
                var includedDocuments = _saveParameters.GetParameter(DocumentSaveParams.IncludedDocuments) as IEnumerable<IDocument>;
                //Синхронизируем содержимое основного документа с включаемыми документами
                SaveIncludedDocuments(document, includedDocuments);
                _syncStrategy.SyncDocumentContent(document, includedDocuments);
                docRepo.Save(document);
                scope.Commit();
                afterUpdateAction(document);
            }
        }

        protected virtual void SpecialUpdateAction(IDocument doc, bool needRefreshIdentifiers)
        {
            if (needRefreshIdentifiers)
            {
                // The generator parameter must be a Func<string>. Its name becomes both Name and
                // OriginalName, and without its extension it becomes the new ИдФайл, so X.xml
                // gives X.
                string newName = (_saveParameters.GetParameter(DocumentSaveParams.NameGenerator) as Func<string>).Invoke();
                doc.Name = doc.OriginalName = newName;
                UpdateDocumentIdentifier(doc.Content, Path.GetFileNameWithoutExtension(newName));
            }
            // A fresh session identifier is assigned on every save, whether or not the document
            // was renamed.
            doc.SessionIdentifier = Guid.NewGuid().ToString();
        }

        protected virtual void UpdateDocumentIdentifier(Stream content, string newIdentifier)
        {
            long oldContentPosition = content.Position;
            using (var xr = XmlReader.Create(content))
            {
                // The whole XML is loaded before the stream is truncated, because the same stream
                // is rewritten in place and re-encoded as windows-1251. ИдФайл on the root is
                // replaced only where that attribute already exists.
                var xRoot = XElement.Load(xr);
                content.SetLength(0);
                content.Position = 0;
                using (var writer = XmlWriter.Create(content, new XmlWriterSettings { Encoding = Encoding.GetEncoding("windows-1251") }))
                {
                    var idFileAttribute = xRoot.Attribute("ИдФайл");
                    if (idFileAttribute.IsNotNull())
                    {
                        idFileAttribute.Value = newIdentifier;
                    }
                    xRoot.Save(writer);
                    writer.Close();
                }
            }
            // Callers here pass content at position 0, so they get it back rewound for the next
            // reader.
            content.Position = oldContentPosition;
        }

        private void SaveIncludedDocuments(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
        {
            if(includedDocuments.IsNull())return;
            var mainDocFormInfo = _saveParameters.GetParameter(DocumentSaveParams.DocumentFormInfo) as IFormInfo;
            if(mainDocFormInfo.IsNull())return;
            //Удаление связанных документов, отсутствующих среди включаемых
            var queryParams = new TaxDocumentQueryParam{RelatedForDocument = mainDocument};

            // A related document is deleted when its Knd matches an Includs entry of the form and
            // its Identifier is absent from the included list. If that entry names a Version, the
            // document's Version must match it too. For example, with an Includs entry for KND K
            // and related K documents A and B, passing only A deletes B.
            foreach (var document in _dalFacade.Repositories.DocumentRepository.Query(queryParams)
                .Where(d => mainDocFormInfo.Includs.Any(f => f.KND == d.Knd
                    && (!f.Version.HasValue || f.Version.Value == d.Version)))
                .Where(d => !includedDocuments.Any(x => x.Identifier == d.Identifier)))
            {
                _dalFacade.Repositories.DocumentRepository.Delete(document);
            }
            foreach (IDocument doc in includedDocuments)
            {
                // Each included document's ИдФайл is set to its OriginalName without extension
                // before the document is saved.
                doc.Content.Position = 0;
                UpdateDocumentIdentifier(doc.Content, Path.GetFileNameWithoutExtension(doc.OriginalName));
                _dalFacade.Repositories.DocumentRepository.Save(doc);
            }
        }
    }
}
