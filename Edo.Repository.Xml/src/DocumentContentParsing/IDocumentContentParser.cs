/*
 * Contract for writing data from one parsed document, plus given signature contents, into a
 * Format.IZVPOL.Файл.
 */
using Edo.Repository.Xml.Format.IZVPOL;
using System.Collections.Generic;

namespace Edo.Repository.Xml.DocumentContentParsing
{
    public interface IDocumentContentParser
    {
        void FillConfirmation(Format.IZVPOL.Файл confirmationData, IEnumerable<string> signsContents);
    }
}
