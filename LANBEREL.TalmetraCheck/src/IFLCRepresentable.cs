using System.Collections.Generic;
using System.IO;
using LANBEREL.TalmetraCore.Entities;

namespace LANBEREL.TalmetraCheck
{
    /// <summary>
    /// A rendered form that can mark control (FLC) errors on itself and go to them.
    /// </summary>
    public interface IFLCRepresentable
    {
        /// <summary>
        /// Marks the errors on the form and pairs each error it can go to with the way there.
        /// </summary>
        IEnumerable<KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>> DisplayTALMETRAErrors(Stream xsdStream, IEnumerable<ITalmetraError> talmetraErrors);

        /// <summary>
        /// Removes the marks of an earlier display.
        /// </summary>
        void CleanTALMETRAErrorsRepresentation();
    }
}
