/*
 * Validator for an OKPO code, with an attribute that creates it for a field or property. A value
 * fails when it is null, empty or rejected by the IsValidOKPO extension.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.DAL.Validators
{
    public class OkpoValidator : Validator<string>
    {
        public OkpoValidator(string tag) :
            base(string.Empty, tag)
        {

        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key,
                                           ValidationResults validationResults)
        {
            // если не инициализирован текст - ошибка
            {
                // The emptiness test short-circuits, so IsValidOKPO is never called with null or
                // empty input, and both failures log the same message.
                if (objectToValidate.IsNullEmpty() || !objectToValidate.IsValidOKPO())
                {
                    LogValidationResult(validationResults, Text.Connection_WrongOKPO, currentTarget, key);
                }
            }
        }

        protected override string DefaultMessageTemplate
        {
            get { return string.Empty; }
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class OkpoValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new OkpoValidator(Tag);
        }
    } 
}
