/*
 * Exposes a ParamsCatalog of ModuleEnvironmentParams as ITaxModuleEnvironment, adding no members.
 */
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Tax.Module
{
    public  class TaxModuleEnvironment:ParamsCatalog<ModuleEnvironmentParams>,ITaxModuleEnvironment
    {
        

      
    }
}
