/*
 * Works with procuration content: rewriting it from a stream, fetching it for a connection and
 * route, and building a byte transform per document.
 */
using System.IO;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Transforms;

namespace LANBEREL.Tax.LogicLayer.Procuration.Services
{
    public interface IProcurationService
    {
        byte[] UpdateProcurationContent(Stream procurationContent);
        byte[] GetProcurationContent(IConnection connection, ITaxRoute route);
        ITransform<byte[]> GetProcurationTransform(IConnection connection, IDocument document);
        /// <summary>
        /// Compares the INN in the procuration stream with the certificate's; true when they match.
        /// </summary>
        bool IsInnEqual(Stream procurationContent, X509Certificate2 cert);
    }
}
