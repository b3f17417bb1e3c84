/*
 * Questions about contractors: fetches abonent settings by code, and reports whether a contractor
 * is inner or supports letter text, cancellation and invitations.
 */
using LANBEREL.Edo.DAL.Entities;
using TORDALOR.Repository.EDO;

namespace LANBEREL.Edo.LogicLayer.Services
{
	public interface ICounterAgentWcfService
	{
		AbonentSettingsDto GetSettingsFromServerByCode(string code);
		bool IsInnerContractor(IContractingParty contractor);
		bool CanLetterText(IContractingParty contractor);
		bool CanCancellation(IContractingParty contractor);
		bool CanInvite(IContractingParty contractor);
	}
}
