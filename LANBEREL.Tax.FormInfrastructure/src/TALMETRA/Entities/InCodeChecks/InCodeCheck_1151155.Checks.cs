using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.TalmetraCore.Entities;

namespace LANBEREL.Tax.FormInfrastructure.TALMETRA.Entities.InCodeChecks
{
    sealed partial class InCodeCheck_1151155
    {
        /// <summary>
        /// The form's own rules are not recorded anywhere in the sources, so none runs: the
        /// document passes after its XSD check.
        /// </summary>
        public IEnumerable<ITalmetraError> Check(Stream data)
        {
            return Enumerable.Empty<ITalmetraError>();
        }
    }
}
