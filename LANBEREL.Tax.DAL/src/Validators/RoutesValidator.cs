/*
 * Validates the route list of a connection. A null list and a company in Deleting mode are
 * skipped, and an empty list is an error. Duplicates are then checked by taxpayer type:
 * organizations are keyed by KPP and tax code and also need a main route, while any other type is
 * keyed by tax code alone. Several errors can be logged in one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Resources.Tax;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.DAL.Validators
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class RoutesValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new RoutesValidator(Tag);
        }
    }

    public class RoutesValidator : Validator<IEnumerable<ITaxRoute>>
    {
        public RoutesValidator(string tag) : base(String.Empty, tag)
        {
        }

        protected override void DoValidate(IEnumerable<ITaxRoute> validatedRoutes, object currentTarget, string key, ValidationResults validationResults)
        {
            // Если мы добавляем новое соединение то маршруты равны нулю. 
            if (validatedRoutes.IsNull())
                return;

            // Валидируем маршруты в соотвествии с особенностями представленного соединения
            var temp = currentTarget as IConnection;
            // Requires the target to be an IConnection, because the as-cast yields null for other
            // targets and reading Company then throws.
            var company = temp.Company;
            if (company == null)
            {
                LogValidationResult(validationResults, "Атрибут RoutesValidator использован классе не содержащим свойство Company", currentTarget, key);
                // Returning here stops all further checks when the company is missing.
                return;
            }
            // Validation will not work when connection is deleting
            if (company.RepresentativeMode == RepresentativeModeEnum.Deleting)
                return;
            // Count() enumerates the sequence. A list with zero routes is logged with a resource
            // message, and no other check runs.
            if (validatedRoutes.Count() == 0)
                LogValidationResult(validationResults, Text.ErrConnectionWrongRoutesCount, currentTarget, key);
            else
            {
                // The sequence is materialized into a list for the grouping that follows.
                var routes = validatedRoutes.ToList();
                // Example: two routes with KPP 770101001 and code 7701 form a group of 2, so a
                // duplicate is logged. The same KPP with codes 7701 and 7702 passes, since
                // KeyValuePair groups by both values.
                if (company.TaxpayerType == TaxpayerTypeEnum.Organization)
                {
                    // Соединение от юридического лица не должно содержать маршруты от одной ИФНС к одному КПП
                    if (routes.GroupBy(x => new KeyValuePair<string, string>(x.KppString, x.TaxCode))
                        .Where(g => g.Count() > 1).Select(g => g.Key).ToList().Count() > 0)
                        LogValidationResult(validationResults, "Дублирование маршрутов ФНС", currentTarget, key);

                    // This check runs even after a duplicate error, and it needs at least one
                    // route with IsMain set.
                    if (!validatedRoutes.Any(r => r.IsMain))
                        LogValidationResult(validationResults, "Необходимо выбрать главный маршрут", currentTarget, key);
                }
                // Для соединения от физического лица - запрещено иметь несколько маршрутов по одной ИФНС
                else
                {
                    // Only the tax code forms the key, so two routes with code 7701 and different
                    // KPP values still count as duplicates.
                    if (routes.GroupBy(x => x.TaxCode)
                    .Where(g => g.Count() > 1).Select(g => g.Key).ToList().Count() > 0)
                        LogValidationResult(validationResults, "Дублирование маршрутов ФНС", currentTarget, key);
                }
            }
        }

        protected override string DefaultMessageTemplate
        {
            get
            {
                // No default template is used, because each logged error passes its own message.
                return null;
            }
        }
    }
}
