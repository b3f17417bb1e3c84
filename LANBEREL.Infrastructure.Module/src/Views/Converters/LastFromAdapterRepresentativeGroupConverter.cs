/*
 * Tells a view whether a company is the last of a consecutive run of represented companies in its
 * list. It expects the company in values[0] and the list in values[1]. For example, with A and B
 * represented followed by C not represented, A gives false, B gives true and C gives false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Module.Views.Converters
{
    internal class LastFromAdapterRepresentativeGroupConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var company = values[0] as ICompanyMainPageAdapter;
            var companyList = values[1] as IEnumerable<ICompanyMainPageAdapter>;
            // Wrong or missing input types leave the target value untouched instead of forcing a
            // result.
            if (company == null || companyList == null)
            {
                return Binding.DoNothing;
            }

            if (company.Company.RepresentativeMode != RepresentativeModeEnum.Represented)
            {
                return false;
            }

            //Из списка компаний берём те, что идут после текущей
            var nextCompany = companyList.SkipWhile(x => x != company).Skip(1).FirstOrDefault();

            // A represented company that is last in the list, or not found in it at all, yields
            // true, because SkipWhile then leaves nothing to take.
            return nextCompany == null ? true : nextCompany.Company.RepresentativeMode != RepresentativeModeEnum.Represented;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("One way only");
        }
    }
}
