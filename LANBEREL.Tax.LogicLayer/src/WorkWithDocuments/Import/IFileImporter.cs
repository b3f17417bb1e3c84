/*
 * Contract for bringing an external file in as a document. Import takes the file path, raw
 * representative bytes, a content type, a target route and a connection, and ImportedDocument
 * exposes the document. Inn, Kpp and the route-related flag are read-write settings.
 */
using LANBEREL.Repository;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Transform;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Utility.Transforms;
using LANBEREL.Tax.Repository;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
    public interface IFileImporter
    {
        IDocument ImportedDocument { get; }

        bool ChangeProcurationAccordingRoute { get; set; }

        void Import(string filePath, byte[] representativeContent, DocumentContentType contentType, ITaxRoute targetRoute, IConnection targetConnection);

        string Inn { get; set; }

        string Kpp { get; set; }
    }
}
