/*
 * Hands out the three specification sets, and each property getter returns a new instance on every
 * read, so reads share no state. The stored application data state is a protected field that these
 * getters never read.
 */
using LANBEREL.Infrastructure.DAL;

namespace LANBEREL.Edo.DAL.Specifications
{
	public class SpecificationsSets : ISpecificationsSets
	{
		protected IApplicationDataState _appState;

		public SpecificationsSets(IApplicationDataState appState)
		{
			_appState = appState;
		}

		#region ISpecificationsSets Members

		public IContractingPartySpecificationsSet ContractingPartySpecifications
		{
			get
			{
				return new ContractingPartySpecificationsSet();
			}
		}

		public IDocumentExchangeSpecificationSet DocumentExchangeSpecifications
		{
			get
			{
				return new DocumentExchangeSpecificationSet();
			}
		}

		public IMessageSpecificationSet MessageSpecifications
		{
			get
			{
				return new MessageSpecificationSet();
			}
		}

		#endregion
	}
}
