/*
 * Builds PDF/A bytes from XML bytes, a compound string key and an optional parameter catalog. A
 * second call adds attachments to existing PDF/A bytes, returning new bytes.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;


namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface IPdfAService
    {
        byte[] CreatePdfA(byte[] xmlStream, ICompoundKey<string> key, IParamsCatalog<object> catalog = null);

        byte[] AddAttachments(byte[] pdfAContent, IEnumerable<IPdfAttach> attachs);
    }
}
