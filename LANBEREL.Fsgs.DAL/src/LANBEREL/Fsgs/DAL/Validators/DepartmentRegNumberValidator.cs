/*
 * Validator for a department registration number, with an attribute that creates it for a field or
 * property. The value must be exactly two digits, or two digits, a hyphen and two digits.
 */
using System;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Resources.Fsgs;

namespace LANBEREL.Fsgs.DAL.Validators
{
    public class DepartmentRegNumberValidator : Validator<string>
    {
        /// <summary>
        /// Static, so one pattern object is shared by all instances; it accepts "12" and "12-34"
        /// and rejects "123", "1-23" and "12-3".
        /// </summary>
        private static Regex _fsgsDepartmentRegNumberExp =
            new Regex(@"(^\d{2}[-]{1}\d{2}$)|(^\d{2}$)");

        public DepartmentRegNumberValidator(string tag) :
            base(String.Empty, tag)
        {

        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key,
                                           ValidationResults validationResults)
        {
            {
                // если не инициализирован текст - ошибка
                if (objectToValidate == null || !_fsgsDepartmentRegNumberExp.IsMatch(objectToValidate))
                {
                    // Reached for null as well as for a mismatch; the null test comes first
                    // because Regex.IsMatch throws on null input.
                    LogValidationResult(validationResults, Text.Department_WrongRegNumber, currentTarget, key);
                }
            }
        }

        protected override string DefaultMessageTemplate
        {
            get { return String.Empty; }
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DepartmentRegNumberValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new DepartmentRegNumberValidator(Tag);
        }
    } 
}
