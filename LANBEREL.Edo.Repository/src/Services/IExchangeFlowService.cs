/*
 * Configure turns a flow config into a service that can run.
 */
using LANBEREL.Edo.Repository.ExchangeFlow.Core;

namespace LANBEREL.Edo.Repository.Services {
	public interface IExchangeFlowService {
		IConfiguredExchangeFlowService Configure(IExchangeFlowConfig flowCongig);
	}
}
