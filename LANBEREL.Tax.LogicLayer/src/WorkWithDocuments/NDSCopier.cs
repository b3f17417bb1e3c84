/*
 * Creates copies of a tax document and of its registry subdocuments. CopyMainDocument builds a new
 * document from the source's metadata, names it through ChangeDocName and writes transformed XML
 * into its content with FileTransforms. RelatedDocumentCopy takes that copy as its second argument
 * and copies each related document of content type NdsRegistry the same way, pointing each copy's
 * TopDocument at the main copy. It then lets the injected sync strategy rewrite the main copy's
 * content from the finished list, which it returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORDALOR.Utility.Common.Archiving;
using LANBEREL.FormInfrastructure;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using System.Xml;
using System.Xml.XPath;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Services;
using Xml=System.Xml;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    public class NDSCopier : AbstractDocumentCopier
    {
        private readonly ITaxUoWService _uowService;
        private IArchiver _archiver;
        private IDocumentContentSyncStrategy _syncStrategy;
        private readonly IWindowsIdentifyService _windowsIdentifyService;

        public NDSCopier(IDocumentRepository documentRepository, ITaxUoWService uowService, IArchiver archiver, 
            IDocumentContentSyncStrategy syncStrategy, IWindowsIdentifyService windowsIdentifyService)
            : base(documentRepository)
        {
            _uowService = uowService;
            _archiver = archiver;
            _syncStrategy = syncStrategy;
            _windowsIdentifyService = windowsIdentifyService;
        }

        protected override IDocument CopyMainDocument(IDocument documentForCopy)
        {
            // Knd, Version, content type and route come from the source, while the creation date
            // is the moment of copying.
            var newMainDoc = _documentRepository.CreateNew()
                       .CreationDate(DateTime.Now)
                       .Knd(documentForCopy.Knd)
                       .Version(documentForCopy.Version)
                       .WithDocumentContentType(documentForCopy.ContentType)
                       .ForRoute(documentForCopy.RelatedRoute)
                       .Done();

            string newName = ChangeDocName(documentForCopy.Name);

            // The identifier is the new name without its extension, so A.xml gives A. It is passed
            // by ref, so the transform may change it, though nothing reads it afterwards.
            string newDocIdentifier = Path.GetFileNameWithoutExtension(newName);
            FileTransforms.TransformXmlTaxFile(documentForCopy.Content, newMainDoc.Content, ref newDocIdentifier);
            newMainDoc.Name = newMainDoc.OriginalName = newName;
            newMainDoc.Order693ContentType = documentForCopy.Order693ContentType;            
            newMainDoc.Viewed = true;
            // The copy is attributed to the login of the current user, not to the source
            // document's user.
            newMainDoc.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();            
            newMainDoc.TaxDepartmentCode = documentForCopy.TaxDepartmentCode;
            newMainDoc.RelayTaxDepartmentCode = documentForCopy.RelayTaxDepartmentCode;
            return newMainDoc;
        }

        protected override IEnumerable<IDocument> RelatedDocumentCopy(IDocument documentForCopy, IDocument copiedDocument)
        {
            // The query and its enumeration both run inside a read-only scope. The copies are
            // gathered into a list, so the caller can still use them after the scope is disposed.
            using (_uowService.GetReadonlyScope()){
                var queryParams = new TaxDocumentQueryParam{RelatedForDocument =documentForCopy};
                var existDocsNdsRegistry =
                    _documentRepository.Query(queryParams).Where(d => d.ContentType == DocumentContentType.NdsRegistry);
                IList<IDocument> includedDocuments = new List<IDocument>();
                foreach (var document in existDocsNdsRegistry)
                {
                    var copySubdocument = _documentRepository.CreateNew()
                      .CreationDate(document.CreationDate)
                      .Knd(document.Knd)
                      .Version(document.Version)
                      .WithDocumentContentType(document.ContentType)
                      .ForRoute(document.RelatedRoute)
                      .Done();

                    var subdocumentName = ChangeDocName(document.Name);

                    var subdocumentIdentifier = Path.GetFileNameWithoutExtension(subdocumentName);
                    // A document with a ContentFileName attach property and non-null content is
                    // unpacked, and the first entry is read as XML. That entry's Файл/@ВерсФорм
                    // and Файл/Документ/@Индекс then replace the Version and Knd the builder
                    // copied.
                    if (document.AsAttachProperties != null && document.AsAttachProperties.Any( a=>a.Key == AttachmentParam.ContentFileName) && document.Content.IsNotNull())
                    {
                        using (Stream contentStream = _archiver.UnpackToMemory(document.Content).First().Value)
                        {
                            Xml.XmlDocument xmlDoc = new Xml.XmlDocument();
                            xmlDoc.XmlResolver = null;
                            xmlDoc.Load(contentStream);
                            Xml.XPath.XPathNavigator navigator = xmlDoc.CreateNavigator();
                            string version = navigator.SelectSingleNode("Файл").GetAttribute("ВерсФорм", "");
                            string knd = navigator.SelectSingleNode("Файл/Документ").GetAttribute("Индекс", "");
                            copySubdocument.Knd = knd;
                            // The invariant number format parses a dotted version such as 5.01 the
                            // same way whatever the machine culture is.
                            copySubdocument.Version = Decimal.Parse(version, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                            // Load left the stream at its end, so without rewinding the transform
                            // would read nothing.
                            contentStream.Position = 0;
                            FileTransforms.TransformXmlTaxFile(contentStream, copySubdocument.Content, ref subdocumentIdentifier);
                        }
                    }
                    else
                        FileTransforms.TransformXmlTaxFile(document.Content, copySubdocument.Content, ref subdocumentIdentifier);
                    copySubdocument.Name = copySubdocument.OriginalName = subdocumentName;
                    copySubdocument.Order693ContentType = document.Order693ContentType;
                    copySubdocument.TopDocument = copiedDocument;
                    // This overwrites the source creation date the builder copied, so every
                    // subdocument copy is dated now.
                    copySubdocument.CreationDate = DateTime.Now;
                    copySubdocument.TaxDepartmentCode = document.TaxDepartmentCode;
                    copySubdocument.RelayTaxDepartmentCode = document.RelayTaxDepartmentCode;
                    includedDocuments.Add(copySubdocument);
                }
                // This runs once, after all copies exist. The registry sync strategies in this
                // document take at most one included document and throw on more.
                _syncStrategy.SyncDocumentContent(copiedDocument, includedDocuments);
                return includedDocuments;
            }
        }
    }
}
