/*
 * Holds immutable company search criteria: an Inn text, a company name, the selected groups and
 * whether ungrouped companies are shown.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.LogicLayer.Entities
{
	public class CompanyFilter
	{
		public CompanyFilter(string inn, string companyName, IEnumerable<ICompanyGroup> selectedCompanyGroups, bool showUngroupedCompanies)
		{ 
			SelectedCompanyGroups = selectedCompanyGroups;
			Inn = inn;
			CompanyName = companyName;
			ShowUngroupedFilterValue = showUngroupedCompanies;
		}

		/// <summary>
		/// Inn and CompanyName become empty strings, SelectedCompanyGroups stays null, and
		/// ungrouped companies are shown.
		/// </summary>
		public CompanyFilter()
		{
			Inn = CompanyName = string.Empty;
			ShowUngroupedFilterValue = true;
		}

		public bool IsClearFilter
		{
			// ShowUngroupedFilterValue plays no part in deciding whether the filter counts as
			// clear.
			get { return Inn.IsNullEmptyOrWhiteSpace() && CompanyName.IsNullEmptyOrWhiteSpace() && SelectedCompanyGroups.IsNull(); }
		}

		public bool ShowUngroupedFilterValue {get; private set;}

		public string Inn { get; private set; }

		public string CompanyName { get; private set; }

		public IEnumerable<ICompanyGroup> SelectedCompanyGroups { get; private set; }
	}
}
