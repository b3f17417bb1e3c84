/*
 * Checks a connection's procuration content. When the connection is not IsCeo and
 * UseProcurationForAllRoutes is set, a missing or empty procuration is an error. The exception is
 * a company represented by a company with the same INN.
 */
using System;
using LANBEREL.Tax.DAL.Entities;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace LANBEREL.Tax.DAL.Validators
{
    [AttributeUsage(AttributeTargets.Property| AttributeTargets.Field)]
    public class ProcurationValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new ProcurationValidator(Tag);
        }
    }

    public class ProcurationValidator : Validator
    {
        public ProcurationValidator(string tag) : base(String.Empty, tag)
        {
        }

        protected override string DefaultMessageTemplate
        {
            get
            {
                return null;
            }
        }

        protected override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            // Requires the attribute to sit on a member of an IConnection, because the direct cast
            // throws InvalidCastException for any other target.
            var connection = (IConnection)currentTarget;
            // Length is read by reflection and unboxed as long, as Stream.Length is. A null value
            // counts as length 0.
            var length = objectToValidate == null ? 0L : (long)objectToValidate.GetType().GetProperty("Length").GetValue(objectToValidate,null);
            if (!connection.IsCeo && connection.UseProcurationForAllRoutes)
            {
                // Missing content and zero-length content are treated alike.
                if (objectToValidate == null || (objectToValidate != null && length == 0))
                {
                    // For example, if RepresentedBy is null, or its INN differs from the company's
                    // own INN, the error is logged. A matching INN lets the empty procuration
                    // pass.
                    if (connection.Company.RepresentedBy == null
                     || connection.Company.RepresentedBy.InnString != connection.Company.InnString)
                    {
                        LogValidationResult(validationResults, "Необходимо добавить доверенность", currentTarget, key);
                    }      
                } 
            }
        }
    }
}
