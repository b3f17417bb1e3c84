/*
 * Holds filter criteria for reporting navigation: companies, an optional module, statement states,
 * a document identifier and several nullable flags. The constructor sets nothing, so every
 * criterion stays null until assigned.
 */
using System.Collections.Generic;

using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Utility.Specifications;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities.ReportingNavigation
{
	public class ReportingFilter : IReportingFilter
	{
		protected List<ICompany> _comapanies;

		protected ModuleType? _module;

		protected List<StatementStatus> _states;

		protected string _documentIdentifier;

		public ReportingFilter()
		{
		}

		/// <summary>
		/// The list is stored by reference, so later changes to the caller's list are seen through
		/// this property.
		/// </summary>
		public List<ICompany> Companies { get { return _comapanies; } set { _comapanies = value; } }

		public ModuleType? Module { get { return _module; } set { _module = value; } }

		public List<StatementStatus> States { get { return _states; } set { _states = value; } }

		public string DocumentIdentifier { get { return _documentIdentifier; } set { _documentIdentifier = value; } }

		/// <summary>
		/// Each nullable flag has three states: true, false, or null when it was never assigned.
		/// </summary>
		public bool? Viewed { get; set; }

		public bool? IsInComingLetters { get; set; }

		public bool? IsInComingMalings { get; set; }

		public bool? ShowArchived { get; set; }

		public bool? IsComplaintAnswer { get; set; }

		public bool? IsNotice { get; set; }
	}
}
