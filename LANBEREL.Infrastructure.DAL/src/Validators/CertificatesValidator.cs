/*
 * Checks that a certificate-typed field or property holds a value and logs the shared
 * required-field text otherwise. The attribute form builds the validator with the attribute's Tag.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.DAL.Validators
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class CertificateValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new CertificateValidator(Tag);
        }
    }

    public class CertificateValidator : Validator<X509Certificate2>
    {
        public CertificateValidator(string tag)
            : base(string.Empty, tag)
        { }

        protected override void DoValidate(X509Certificate2 objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            // Only presence is checked. Nothing about the certificate's contents is examined.
            if (objectToValidate.IsNull())
                LogValidationResult(validationResults, Text.RequiredField, currentTarget, key);
        }

        /// <summary>
        /// Empty because DoValidate passes its message text directly to LogValidationResult.
        /// </summary>
        protected override string DefaultMessageTemplate
        {
            get { return string.Empty; }
        }
    }
}
