/*
 * Contract for a check that reads a document stream and returns results.
 */
using System.Collections.Generic;
using System.IO;

namespace LANBEREL.Pribevio.ControlRelationships.Checks
{
    public interface IDocumentCheck
    {
        IEnumerable<IControlCheckResult> Execute(Stream documentContent);
    }
}
