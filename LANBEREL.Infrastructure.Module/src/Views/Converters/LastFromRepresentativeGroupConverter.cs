/*
 * Returns true only for a represented CompanyAdapter whose next item in the bound list is missing
 * or not represented, which marks the end of a run of represented companies. Inputs of the wrong
 * type leave the target unchanged via Binding.DoNothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace LANBEREL.Infrastructure.Module.Views.Converters
{
    internal class LastFromRepresentativeGroupConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var company = values[0] as CompanyAdapter;
            var companyList = values[1] as IEnumerable<CompanyAdapter>;
            if (company == null || companyList == null)
            {
                return Binding.DoNothing;
            }

            if (!company.IsRepresented)
            {
                return false;
            }

            //Из списка компаний берём те, что идут после текущей
            var nextCompany = companyList.SkipWhile(x => x != company).Skip(1).FirstOrDefault();

            // If the company is not in the list, SkipWhile consumes every item and the result is
            // true.
            return nextCompany == null ? true : !nextCompany.IsRepresented;
        }

        /// <summary>
        /// Only one-way bindings are supported, and writing back throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("One way only");
        }
    }
}
