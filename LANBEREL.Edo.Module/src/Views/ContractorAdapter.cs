/*
 * Wraps a contracting party for display, exposing its legal title, INN, group name and archive
 * flag. The selection flag is stored in the wrapper itself, not in the wrapped party.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility;

namespace LANBEREL.Edo.Module.Views
{
	public class ContractorAdapter : IContractorAdapter
	{
		#region Fields

		protected IContractingParty _contractor;

		#endregion

		#region Constructor

		public ContractorAdapter(IContractingParty contractor)
		{
			_contractor = contractor;
		}

		#endregion

		#region IContractorAdapter implementing

		public string Name
		{
			get
			{
				return _contractor?.LegalInfo.Title;
			}
		}

		public string Inn
		{
			get
			{
				return _contractor?.LegalInfo.Inn;
			}
		}

		public IContractingParty AdaptedItem
		{
			get
			{
				return _contractor;
			}
		}

		public string GroupName
		{
			// Name and Inn return null when no contractor is wrapped, but this property and
			// IsArchived need a contractor. A contractor without a group gives an empty string
			// here.
			get { return _contractor.ContractorGroup?.GroupName ?? string.Empty; }
		}

		public bool IsArchived
		{
			get { return _contractor.Archived; }
		}

		public bool IsSelected {get; set;}
		#endregion
	}
}
