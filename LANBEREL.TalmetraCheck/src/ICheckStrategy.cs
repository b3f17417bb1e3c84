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

        /// <summary>
        /// Whether the errors found can be put into the user's words by the schema translators.
        /// </summary>
        bool CanTranslate { get; }
    }
}
