/*
 * Contract for one form's hand-written validation, which reads the document stream and returns the
 * errors it finds.
 */
using System.Collections.Generic;
using System.IO;
using LANBEREL.TalmetraCheck;
using LANBEREL.TalmetraCore.Entities;

namespace LANBEREL.Tax.FormInfrastructure.TALMETRA.Entities.InCodeChecks
{
    public interface IInCodeCheck
    {
        IEnumerable<ITalmetraError> Check(Stream data);
    }
}
