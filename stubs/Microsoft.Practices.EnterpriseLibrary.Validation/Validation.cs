// Stand-in replacement for the Enterprise Library 5 Validation Application Block
// (Microsoft.Practices.EnterpriseLibrary.Validation): the entry point that reads the validator
// attributes by reflection and runs them.
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    public static class Validation
    {
        /// <summary>
        /// Runs the validators that the attributes of T's public properties and fields declare on
        /// target's values. The attributes are read from T itself, so a target passed as an
        /// interface is checked by the rules declared on that interface. Each result is keyed by
        /// the member name.
        /// </summary>
        public static ValidationResults Validate<T>(T target)
        {
            var results = new ValidationResults();
            if (target == null)
            {
                results.AddResult(new ValidationResult("Не задан объект для проверки", null, null, null, null));
                return results;
            }

            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
            foreach (var property in typeof(T).GetProperties(flags))
            {
                if (property.GetIndexParameters().Length > 0 || !property.CanRead)
                {
                    continue;
                }
                var validator = CreateMemberValidator(property, property.PropertyType);
                if (validator != null)
                {
                    validator.ValidateMember(property.GetValue(target, null), target, property.Name, results);
                }
            }
            foreach (var field in typeof(T).GetFields(flags))
            {
                var validator = CreateMemberValidator(field, field.FieldType);
                if (validator != null)
                {
                    validator.ValidateMember(field.GetValue(target), target, field.Name, results);
                }
            }
            return results;
        }

        /// <summary>
        /// Joins the member's validators as ValidatorComposition says (all must pass when it is
        /// absent); null when the member has none.
        /// </summary>
        private static Validator CreateMemberValidator(MemberInfo member, Type memberType)
        {
            var validators = new List<Validator>();
            foreach (ValidatorAttribute attribute in Attribute.GetCustomAttributes(member, typeof(ValidatorAttribute), true))
            {
                validators.Add(attribute.CreateValidator(memberType));
            }
            if (validators.Count == 0)
            {
                return null;
            }

            var composition = (ValidatorCompositionAttribute)Attribute.GetCustomAttribute(member, typeof(ValidatorCompositionAttribute), true);
            if (composition == null)
            {
                return new CompositeValidator(CompositionType.And, validators, null, null);
            }
            return new CompositeValidator(composition.CompositionType, validators, composition.MessageTemplate, composition.Tag);
        }
    }
}
