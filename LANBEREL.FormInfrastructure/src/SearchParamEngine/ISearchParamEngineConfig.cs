/*
 * Supplies the search paths SearchParamEngine uses for a parameter within the TXT or XML group:
 * every path, the defaults, or paths specific to a KND and form version.
 */
using System.Collections.Generic;
using LANBEREL.Utility;

namespace LANBEREL.FormInfrastructure.SearchParamEngine
{
    public interface ISearchParamEngineConfig
    {
        IEnumerable<string> GetDefaultPathes(TaxGroupNames taxGroup, TaxParamNames paramName);

        IEnumerable<string> GetAllPathes(TaxGroupNames taxGroup, TaxParamNames paramName);

        IEnumerable<string> GetSpecialPathes(object knd, object formVersion, TaxGroupNames taxGroup, TaxParamNames paramName);
    }
}
