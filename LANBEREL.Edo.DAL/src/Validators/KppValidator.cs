/*
 * Enterprise Library validation pair: the attribute placed on a field or property builds a
 * KppValidator carrying its Tag, and the validator checks a KPP string against the connection that
 * owns it. Only IConnection targets are accepted, and only organisations are checked.
 */
using System;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Edo.DAL.Validators
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class KppValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new KppValidator(Tag);
        }

        public KppValidatorAttribute()
        {
        }
    }

    public class KppValidator : Validator<string>
    {
        #region private member
        /// <summary>
        /// Shared compiled pattern requiring exactly nine ASCII digits; for example, "123456789"
        /// passes and "12345678" fails.
        /// </summary>
        static Regex _kppRE = new Regex(@"^[0-9]{9}$", RegexOptions.Compiled);
        #endregion

        public KppValidator(string tag) : base(string.Empty, tag)
        {
        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (!(currentTarget is IConnection))
            {
                // A target of any other type is always reported as a failure, whatever the value.
                LogValidationResult(validationResults, "Валидатор предназначен для подключений", currentTarget, key);
                return;
            }

            if (((IConnection)currentTarget).Company.TaxpayerType == TaxpayerTypeEnum.Organization)
            {
                // A null value counts as invalid here, while other taxpayer types skip the check
                // entirely, even with null.
                if (objectToValidate == null || !(_kppRE.IsMatch(objectToValidate)))
                {
                    LogValidationResult(validationResults, "Неверный КПП", currentTarget, key);
                }
            }
        }

        protected override string DefaultMessageTemplate
        {
            get { return string.Empty; }
        }
    }
}
