/*
 * Imports XML tax files. Prepare rewrites the name for any representative, derives the content
 * type from it, and uses the name without its extension as the file ID. CopyFileToDocument passes
 * the file through an overridable transform into a temporary stream, then copies the result into
 * the document content.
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
  public class XmlTaxFileImporter : TaxFileImporter
  {
    public XmlTaxFileImporter(
      ITaxDalFacade dalFacade,
      ITaxUoWService uowService,
      ISearchParamEngineService searchService,
      IDocumentInfoFactory formFacade,
      IFileNameTransformsFactory fileNameTransforms,
      IWindowsIdentifyService windowsIdentifyService)
      : base(dalFacade, uowService, searchService, formFacade, fileNameTransforms, windowsIdentifyService)
    {
    }

    /// <summary>
    /// This is a virtual hook so that subclasses can replace the content transform. The default
    /// passes true for the change flag instead of the ChangeFileId property.
    /// </summary>
    protected virtual void TransformXmlContent(Stream input, Stream output, ref string idFile)
    {
      FileTransforms.TransformXmlTaxFile(input, output, ref idFile, true, this._representative);
    }

    protected override void CopyFileToDocument()
    {
      using (FileStream stream = File.OpenRead(this.FilePath))
      {
        using (BufferedStream tempStream = new BufferedStream(StreamLocator.GetTempStream((int) stream.Length)))
        {
          string assignedFileId = this.AssignedFileId;
          // The file ID goes through a local variable by ref because the transform may replace it.
          // The new value is stored back right after.
          this.TransformXmlContent(stream, tempStream, ref assignedFileId);
          this.AssignedFileId = assignedFileId;
          tempStream.Position = 0L;
          tempStream.StreamCopyTo(this.ImportedDocument.Content);
        }
      }
    }

    protected override void Prepare(string filePath, ITaxRoute targetRoute)
    {
      base.Prepare(filePath, targetRoute);
      var fileName = this._fileNameTransforms.GetTransformXmlFileName(this.OriginalFileName, this._connection, targetRoute);
      // Both NDFL-2 name formats map to Declaration2Ndfl and statements map to StatementXml. Every
      // other name is a plain XML declaration.
      this._contentType = fileName.IsNdfl2 || fileName.IsNdfl2NewFormat ? DocumentContentType.Declaration2Ndfl : (fileName.IsStatement ? DocumentContentType.StatementXml : DocumentContentType.DeclarationXml);
      this.AssignedFileName = fileName.ToString();
      this.AssignedFileId = Path.GetFileNameWithoutExtension(this.AssignedFileName);
      // When the assigned name equals the original file name, ChangeFileId is left as it was. It
      // is set to true only when renaming actually changed the name.
      if (!(Path.GetFileName(filePath) != this.AssignedFileName))
        return;
      this.ChangeFileId = true;
    }
  }
}
