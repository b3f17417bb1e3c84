/*
 * Creates IDocumentInfo objects from a file path, a stored IDocument or raw bytes, each time with
 * a PFRDocumentType. The overloads differ in how much metadata they take: year, registration
 * number, correction flag and number, period code, the nullable rsvZeroCalculated flag, an
 * original file name or a content type. Only the longest file path overload takes a format
 * version.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.LogicLayer.Entities
{
    public interface IDocumentInfoFactory
    {
        IDocumentInfo CreateDocumentInfo(string filePath, PFRDocumentType pfrType,bool? rsvZeroCalculated, string Year, string RegNumber, bool Correction, string correctionNumber, decimal formatVersion, string periodCode);
        IDocumentInfo CreateDocumentInfo(string filePath, PFRDocumentType pfrType, string originalFileName, ContentType contentType);
        IDocumentInfo CreateDocumentInfo(string filePath, PFRDocumentType pfrType);
        IDocumentInfo CreateDocumentInfo(IDocument document, PFRDocumentType pfrType);
        IDocumentInfo CreateDocumentInfo(IDocument document, PFRDocumentType pfrType, bool? rsvZeroCalculated, string Year,
            string RegNumber, bool Correction, string correctionNumber, string periodCode);
        IDocumentInfo CreateDocumentInfo(byte[] documentContent, PFRDocumentType pfrType, bool? rsvZeroCalculated, string Year,
            string RegNumber, string originalFileName, bool Correction, string correctionNumber, string periodCode);
    }
}
