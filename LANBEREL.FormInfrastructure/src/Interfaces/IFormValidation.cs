/*
 * Validates a form, returning its error counts, and recalculates its functions in the given mode.
 */
using LANBEREL.FormInfrastructure.Entities;
using LANBEREL.FormInfrastructure.Enums;

namespace LANBEREL.FormInfrastructure.Interfaces
{
    public interface IFormValidation
    {
        FormValidationInfo ValidateForm();
        void RecalcFormFunctions(RecalcFormFunctionsMode mode);
    }
}
