/*
 * Carries a documents filter change: the company, whether extended info is wanted, and optionally
 * an exchange query and navigation path, which stay null when the chosen constructor does not take
 * them.
 */
using LANBEREL.Fsgs.DAL;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Fsgs.Module.Events
{
	public class CompoundSpecificationFilterArg
	{
		public CompoundSpecificationFilterArg(FsgsExchangeQueryParam query, ICompany company, bool needExtendedInfo)
		{
			ExchangesQuery = query;
			Company = company;
			NeedExtendedInfo = needExtendedInfo;
		}

		public CompoundSpecificationFilterArg(FsgsExchangeQueryParam query, string navigationPath, ICompany company, bool needExtendedInfo)
			: this(query, company, needExtendedInfo)
		{
			NavigationPath = navigationPath;
		}

		/// <summary>
		/// Company-only form: ExchangesQuery stays null here, so ContainsExchangesQuery returns
		/// false.
		/// </summary>
		public CompoundSpecificationFilterArg(ICompany company, bool needExtendedInfo)
		{
			Company = company;
			NeedExtendedInfo = needExtendedInfo;
		}

		/// <summary>
		/// Unlike the other properties this one has a public setter, so the query can be set or
		/// cleared after construction.
		/// </summary>
		public FsgsExchangeQueryParam? ExchangesQuery { get; set; }

		public bool ContainsExchangesQuery
		{
			get { return ExchangesQuery != null; }
		}

		public string NavigationPath { get; private set; }

		public ICompany Company { get; private set; }

		public bool NeedExtendedInfo { get; private set; }
	}
}
