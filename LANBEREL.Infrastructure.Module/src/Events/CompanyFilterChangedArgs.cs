/*
 * Payload for the company filter: an Inn string, a company name, the selected groups and the
 * ungrouped-companies flag, all set only through the constructors.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.Module.Events
{
    public class CompanyFilterChangedArgs
    {
        public CompanyFilterChangedArgs(string inn, string companyName, IEnumerable<ICompanyGroup> selectedGroups, bool showUngroupedCompanies)
        {
            Inn = inn;
            CompanyName = companyName;
            SelectedGroups = selectedGroups;
            ShowUngroupedFilterValue = showUngroupedCompanies;
        }

        /// <summary>
        /// The parameterless form describes a cleared filter: empty strings, null groups and
        /// ungrouped companies shown, so IsJustClear holds for it.
        /// </summary>
        public CompanyFilterChangedArgs()
        {
            Inn = CompanyName = string.Empty;
            ShowUngroupedFilterValue = true;
        }

        public string Inn { get; private set; }
        public string CompanyName { get; private set; }
        public bool ShowUngroupedFilterValue { get; private set; }
        public IEnumerable<ICompanyGroup> SelectedGroups { get; private set; }

        /// <summary>
        /// Признак одиночной очистки фильтра на странице "Все контрагенты"
        /// </summary>
        public bool IsJustClear
        {
            get
            {
                // An empty but non-null group list does not count as a clear; only a null one
                // does.
                return
                    Inn.IsNullEmptyOrWhiteSpace() &&
                    CompanyName.IsNullEmptyOrWhiteSpace() &&
                    SelectedGroups.IsNull();
            }
        }
    }
}
