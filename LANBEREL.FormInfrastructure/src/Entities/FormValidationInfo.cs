/*
 * Error counts returned by IFormValidation.ValidateForm: a total plus the Bind and BindOff counts.
 */
namespace LANBEREL.FormInfrastructure.Entities
{
    public class FormValidationInfo
    {
        public int ErrorsCount { get; set; }
        public int BindErrorsCount { get; set; }
        public int BindOffErrorsCount { get; set; }
    }
}
