/*
 * Mode argument for IFormValidation.RecalcFormFunctions: All or OnlyIfOn.
 */
namespace LANBEREL.FormInfrastructure.Enums
{
    public enum RecalcFormFunctionsMode
    {
        All,
        OnlyIfOn
    }
}
