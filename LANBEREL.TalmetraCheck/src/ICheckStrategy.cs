using System.Collections.Generic;
using System.IO;
using LANBEREL.TalmetraCore.Entities;

namespace LANBEREL.TalmetraCheck
{
    /// <summary>
    /// One way of checking a document; gives the errors found.
    /// </summary>
    public interface ICheckStrategy
    {
        IEnumerable<ITalmetraError> Check(Stream data);
    }
}
