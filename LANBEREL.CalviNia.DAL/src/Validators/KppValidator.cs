/*
 * Enterprise Library validator for a KPP string that checks it only for connections whose company
 * is an organization; other taxpayer types pass with no result.
 */
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.CalviNia.DAL.Validators
{
    public class KppValidator : Validator<string>
    {
        private static Regex _kppRE = new Regex(@"^[0-9]{9}$", RegexOptions.Compiled);

        public KppValidator(string tag) : base(string.Empty, tag)
        {
        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            // Any target other than a connection fails validation instead of being skipped.
            if (!(currentTarget is IConnection))
            {
                LogValidationResult(validationResults, "Валидатор предназначен для подключений", currentTarget, key);
                return;
            }
            if (((IConnection)currentTarget).Company.TaxpayerType == TaxpayerTypeEnum.Organization)
            {
                // A null value, or anything other than exactly nine digits, fails; for example
                // "12345678" (eight digits) or "12345678A" is rejected.
                if (objectToValidate == null || !_kppRE.IsMatch(objectToValidate))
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
