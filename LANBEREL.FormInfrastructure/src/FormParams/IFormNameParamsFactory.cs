/*
 * Builds the FormNameCreateParams catalog that IFormNameCreator.CreateFormName takes, from a
 * catalog of raw form parameters.
 */
using LANBEREL.Utility.Collections;
using LANBEREL.FormInfrastructure.Enums;

namespace LANBEREL.FormInfrastructure.FormParams
{
    public interface IFormNameParamsFactory
    {
        IParamsCatalog<FormNameCreateParams> CreateParams(IParamsCatalog<object> formParams);
    }
}
