/*
 * Imports one file as a new attachment-part document beneath a main document and hands the result
 * to a callback supplied by the caller. The file extension picks the route. Excel files are parsed
 * by an importer chosen from the form's KND and version, and that importer writes into the new
 * document's content. XML files must pass a size limit, a file-name check and a match of form
 * index and version before their bytes are copied unchanged. Failures on the XML route are
 * reported through progress, while an unsupported extension or part throws NotSupportedException.
 * The two public static helpers let other code name and create a part document in the same way.
 */
using System;
using System.IO;
using System.Xml;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import;
using LANBEREL.Tax.Repository;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Utility.Extensions.Converting;
using LANBEREL.WpfFormEngine;
using LANBEREL.Repository;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Utility.Collections;
using LANBEREL.Tax.DAL.Enums;
using System.Xml.XPath;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    public class ImportNdsPartActivity : Activity
    {
        /// <summary>
        /// Protected so that derived activities can reuse the import steps; all of them are set
        /// once by the constructor.
        /// </summary>
        protected string _filePath;
        protected IDocument _mainDocument;
        protected IFormInfo _info;
        protected Action<IDocument> _actionAfterImport;
        protected ITaxSettingsService _settingsService;
        protected ITaxDalFacade _dalFacade;
        protected INameController _nameController;
        protected IVariableResources _varRes;
        protected IParamsCatalog<object> _catalog;

        public ImportNdsPartActivity(string filePath, IDocument mainDocument, IFormInfo info,
            Action<IDocument> actionAfterImport, ITaxSettingsService settingsService, ITaxDalFacade dalFacade, INameController nameController,
            IVariableResources varRes, IParamsCatalog<object> catalog)
        {
            _filePath = filePath;
            _mainDocument = mainDocument;
            _info = info;
            _actionAfterImport = actionAfterImport;
            _settingsService = settingsService;
            _dalFacade = dalFacade;
            _nameController = nameController;
            _varRes = varRes;
            _catalog = catalog;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            var fileName = Path.GetFileName(_filePath);
            progress.ReportProgress(string.Format(Resources.Tax.Text.Import_Analyze, fileName));

            // The extension is lower-cased, so report.XLSX takes the Excel route; a name without
            // an extension yields an empty string and reaches the throw below.
            switch (Path.GetExtension(fileName).ToLower())
            {
                case ".xls":
                case ".xlsx":
                    this.ImportExcel(_filePath, progress);
                    break;
                case ".xml":
                    // Only the bare name is passed: ImportXml reads the bytes from _filePath and
                    // uses the name for the file-name check and as the document name.
                    this.ImportXml(fileName, progress);
                    break;
                default:
                    throw new NotSupportedException(Resources.Tax.Text.Import_FileTypeNotSupported);
            }
        }

        protected void ImportExcel(string filePath, IProgressReport progress)
        {
            progress.ReportProgress(Resources.Tax.Text.Import_StartImportExcel);
            // The id also names the new document below, so an id of ABC gives ABC.xml; computing
            // it adds the tax type and subtype to the shared catalog.
            var documentId = GetDocumentId(_nameController, _info, _catalog);
            INdsPartExcelImporter importer = null;
            // Exact decimal matches pick a version-specific importer, and any other version,
            // including a null one, falls to the default importer of that KND: version 5.07 of
            // 0000090 uses the 5.06 importer.
            switch (_info.KND)
            {
                case "0000080": //КНД - декларация
                    if (_info.Version == 5.08m)
                    {
                        importer = new NdsPart_8_ExcelImporter_5_08(progress, documentId, _info, _varRes);
                    }
                    else if (_info.Version == 5.09m)
                    {
                        importer = new NdsPart_8_ExcelImporter_5_09(progress, documentId, _info, _varRes);
                    }
                    else
                        importer = new NdsPart_8_ExcelImporter(progress, documentId, _info, _varRes);
                    break;
                case "0000090": //КНД - журнал выставленных и полученных счетов
                    if (_info.Version == 5.05m)
                        importer = new NdsPart_9_ExcelImporter_5_05(progress, documentId, _info, _varRes);
                    else if (_info.Version == 5.08m)
                        importer = new NdsPart_9_ExcelImporter_5_08(progress, documentId, _info, _varRes);
                    else if (_info.Version == 5.09m)
                        importer = new NdsPart_9_ExcelImporter_5_09(progress, documentId, _info, _varRes);
                    else
                        importer = new NdsPart_9_ExcelImporter_5_06(progress, documentId, _info, _varRes);
                    break;
                default:
                    throw new NotSupportedException(Resources.Tax.Text.Import_PartNotSupportExcel);
            }

            IDocument document = this.CreateDocument(string.Format("{0}.xml", documentId));
            // The importer fills the content of the new document; if it throws, the callback is
            // never reached.
            importer.Import(filePath, document.Content);

            this.AfterImportSucces(document, progress);
        }

        protected void AfterImportSucces(IDocument document, IProgressReport progress)
        {
            // The callback receives the new document before the success message is reported.
            _actionAfterImport(document);
            progress.ReportProgress(LANBEREL.Resources.Tax.Text.ImportNdsPartSuccess);
        }

        protected void ImportXml(string fileName, IProgressReport progress)
        {
            progress.ReportProgress(Resources.Tax.Text.Import_StartImportXml);
            // Only the file name is checked here, before the file is opened.
            if (XmlTaxFileName.IsNdsPart(fileName))
            {
                //Проверка объема документа
                var fileInfo = new FileInfo(_filePath);
                var contentSize = fileInfo.Length;
                var setSize = _settingsService.GetSetting<string>("tax:MaxNdsGroupSizeMB");
                // The setting is in megabytes: a value of 20 gives 20 * 1024 * 1024 = 20971520
                // bytes, and a file of exactly that size is rejected because the test is strict. A
                // non-numeric setting value makes long.Parse throw out of this method.
                var maxSize = long.Parse(setSize) * 1024 * 1024;
                if (contentSize < maxSize)
                {
                    XmlDocument xml = new XmlDocument();
                    // The size test runs first, so oversized files are never loaded into this
                    // in-memory document.
                    xml.Load(_filePath);
                    XPathNavigator nav = xml.CreateNavigator();
                    // GetAttribute returns an empty string when the attribute is absent; the root
                    // Файл element and its Документ child must exist for these lookups.
                    var version = nav.SelectSingleNode("Файл").GetAttribute("ВерсФорм", ""); //версия формы
                    var documentID = nav.SelectSingleNode("Файл/Документ").GetAttribute("Индекс", ""); //КНД
                    // Ordinal, case-sensitive comparison of the file's form index with the KND of
                    // the target part.
                    if (documentID == _info.KND) //проверка формы
                    {
                        // A part whose form info has no version never matches, so such files
                        // always get the version error.
                        if (_info.Version.HasValue && version.ToDecimal() == _info.Version)
                        {
                            //небольшие проверки пройдены, теперь надо скопировать содержимое
                            var document = CreateDocument(fileName);
                            // The raw bytes are copied rather than the parsed XmlDocument, so the
                            // stored content matches the file exactly; FileShare.ReadWrite lets
                            // the copy open a file that another process still holds open for
                            // writing.
                            using (var fileStream = new FileStream(_filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            {
                                fileStream.StreamCopyTo(document.Content);
                            }
                            AfterImportSucces(document, progress);
                        }
                        else
                        {
                            progress.ReportError(new Exception(Resources.Tax.Text.ImportNds_IncorrectPartVersion));
                        }
                    }
                    else
                    {
                        progress.ReportError(new Exception(Resources.Tax.Text.ImportNds_IncorrectPart));
                    }
                }
                else
                {
                    // The message shows the configured megabyte value, not the size of the file.
                    progress.ReportError(new Exception(string.Format(Resources.Tax.Text.GroupImport_FilesSizeTooMuch,
                      setSize)));
                }
            }
            else
            {
                progress.ReportError(new Exception(Resources.Tax.Text.FileIsNotNdsPart));
            }
        }

        /// <summary>
        /// The id that names a new document of the part <paramref name="info"/>; the sections screen
        /// names a section added by hand so.
        /// </summary>
        public static string GetDocumentId(INameController nameController, IFormInfo info, IParamsCatalog<object> catalog)
        {
            // Adds to the caller's catalog, so the catalog keeps these entries after the call.
            catalog.AddParameter(FormParams.Tax.taxType, info.TaxType());
            catalog.AddParameter(FormParams.Tax.taxSubtype, info.TaxSubType());
            return nameController.GetDocumentId(catalog);
        }

        protected IDocument CreateDocument(string fileName)
        {
            return CreateDocument(_dalFacade, _info, _mainDocument, fileName);
        }

        /// <summary>
        /// A new, not yet stored document of the part <paramref name="info"/> under
        /// <paramref name="mainDocument"/>, as the import makes one; the sections screen makes
        /// one so for a section added by hand.
        /// </summary>
        public static IDocument CreateDocument(ITaxDalFacade dalFacade, IFormInfo info, IDocument mainDocument, string fileName)
        {
            // info.Version.Value throws InvalidOperationException when the form info has no
            // version; the new document takes the part's KND and version and the main document's
            // route.
            var document =
              dalFacade.Repositories.DocumentRepository.CreateNew().CreationDate(DateTime.Now).Knd(info.KND).
                Version(info.Version.Value).WithDocumentContentType(
                  DAL.Enums.DocumentContentType.ReportingAttachmentPart).ForRoute(
                    mainDocument.RelatedRoute).Done();
            document.Viewed = true;
            // Linking to the main document and copying its tax department and relay codes keep the
            // part addressed like its parent; Name and OriginalName both take the given file name.
            document.TopDocument = mainDocument;
            document.Order693ContentType = ContentType.Xml;
            document.Name = fileName;
            document.OriginalName = fileName;
            document.TaxDepartmentCode = mainDocument.TaxDepartmentCode;
            document.RelayTaxDepartmentCode = mainDocument.RelayTaxDepartmentCode;
            return document;
        }
    }
}
