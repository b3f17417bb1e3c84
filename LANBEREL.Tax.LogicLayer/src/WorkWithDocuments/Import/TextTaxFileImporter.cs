/*
 * Imports text tax files that are numbered by an eight-digit counter. Prepare gets the transformed
 * file name, which may be rewritten for a representative, and takes the counter value, prefix and
 * suffix from it. CopyFileToDocument rewrites the file content through a temporary stream,
 * updating the file ID, and copies the result into the document.
 */
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.Streams;
using System.IO;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
  public class TextTaxFileImporter : TaxFileImporter
  {
    public TextTaxFileImporter(
      ITaxDalFacade dalFacade,
      ITaxUoWService uowService,
      ISearchParamEngineService searchService,
      IDocumentInfoFactory formFacade,
      IFileNameTransformsFactory fileNameTransforms,
      IWindowsIdentifyService windowsIdentifyService)
      : base(dalFacade, uowService, searchService, formFacade, fileNameTransforms, windowsIdentifyService)
    {
      // The counter ranges from 1 to 99999999 and is written with eight digits.
      this.IsCounter = true;
      this.CounterMaxValue = 99999999U;
      this.CounterMinValue = 1U;
      this.CounterLength = 8U;
    }

    protected override void Prepare(string filePath, ITaxRoute targetRoute)
    {
      base.Prepare(filePath, targetRoute);
      // The counter comes from the transformed name, so a representative's INN or KPP in that name
      // does not change the counter value.
      var fileName = this._fileNameTransforms.GetTransformTextFileName(this.OriginalFileName, this._connection, targetRoute);
      this.CounterValue = fileName.Counter;
      this.AssignedFileName = fileName.ToString();
      this.CounterPrefix = fileName.Prefix;
      this.CounterSuffix = fileName.Suffix;
      this._contentType = DocumentContentType.DeclarationTxt;
    }

    protected override void CopyFileToDocument()
    {
      using (FileStream stream = File.OpenRead(this.FilePath))
      {
        using (Stream tempStream = StreamLocator.GetTempStream((int) stream.Length))
        {
          string assignedFileId = this.AssignedFileId;
          // When there is no representative, the importer's own Inn is used as the representative
          // INN. The file ID is passed by ref because the transform may replace it, and the new
          // value is stored back on the next line.
          FileTransforms.TransformTextTaxFile(stream, tempStream, this.CounterValue, ref assignedFileId, this.ChangeFileId, this.Inn, this.Kpp, this._representative == null ? this.Inn : this._representative.Inn, this.GetKppForFileName());
          this.AssignedFileId = assignedFileId;
          tempStream.Position = 0L;
          tempStream.StreamCopyTo(this.ImportedDocument.Content);
          // The document content is rewound so that whoever reads it next starts at the beginning.
          this.ImportedDocument.Content.Position = 0L;
        }
      }
    }
  }
}
