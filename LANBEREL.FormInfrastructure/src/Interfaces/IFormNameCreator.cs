/*
 * Builds a form name from a catalog of FormNameCreateParams values, such as one produced by
 * IFormNameParamsFactory.
 */
using LANBEREL.Utility.Collections;
using LANBEREL.FormInfrastructure.Enums;

namespace LANBEREL.FormInfrastructure.Interfaces
{
    public interface IFormNameCreator
    {
        string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog);
    }
}
