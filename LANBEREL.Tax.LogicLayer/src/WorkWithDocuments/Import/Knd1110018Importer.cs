/*
 * Imports an XML tax file and derives the declaration year and period from its content.
 * CopyFileToDocument runs the base copy, rewinds the content stream and parses it into the typed
 * body only when the document version equals 4.01. GetDeclarationYear reads a date from that body,
 * so it returns null for other versions or when the date is missing. GetDeclarationPeriod returns
 * the fixed code "34" for every file.
 */
using System.IO;
using System.Linq;
using LANBEREL.CameralCheckModel.Entities.NO_SRCHIS_1_082_00_04_01_01;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Services;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
    public class Knd1110018Importer:XmlTaxFileImporter
    {
        public Knd1110018Importer(ITaxDalFacade dalFacade, ITaxUoWService uowService, ISearchParamEngineService searchService, IDocumentInfoFactory formFacade, IFileNameTransformsFactory fileNameTransforms, IWindowsIdentifyService windowsIdentifyService)
            : base(dalFacade, uowService, searchService, formFacade, fileNameTransforms, windowsIdentifyService)
        {
        }
        protected override void TransformXmlContent(Stream input, Stream output, ref string idFile)
        {
            FileTransforms.TransformXmlTaxFile(input, output, ref idFile, false, _representative);
        }

        protected override void CopyFileToDocument()
        {
            base.CopyFileToDocument();
            // Rewinds the content so the parser reads from the start, wherever the base copy left
            // the stream position.
            ImportedDocument.Content.Position = 0;
            // For any other version body stays unset, and GetDeclarationYear returns null.
            if (ImportedDocument.Version == (decimal)4.01)
            {
                body = NO_SRCHIS_1_082_00_04_01_01.Create(ImportedDocument.Content);
            }
        }

        protected override int? GetDeclarationYear()
        {
            if (body.IsNull())
            {
                return null;
            }
            // Single throws if the body holds no document element or more than one.
            var doc = body.Документ.Single();
            if (doc.СодПерСвед == null || string.IsNullOrEmpty(doc.СодПерСвед.ДатаСредСпЧисл))
            {
                return null;
            }
            // DateTime.Parse uses the current culture and throws on text it cannot read as a date.
            var middleEmploymentDate = System.DateTime.Parse(doc.СодПерСвед.ДатаСредСпЧисл);
            // A date on January 1 of year Y yields Y - 1; any other day of year Y yields Y.
            return (middleEmploymentDate.Day == 1 && middleEmploymentDate.Month == 1) ? middleEmploymentDate.Year - 1 : middleEmploymentDate.Year;
        }

        protected override string GetDeclarationPeriod()
        {
            return "34";
        }

        /// <summary>
        /// Parsed body; null until CopyFileToDocument handles a version 4.01 document.
        /// </summary>
        NO_SRCHIS_1_082_00_04_01_01 body;
    }
}
