/*
 * Result of configuring a flow. Run turns one input builder and a context into a list of builders.
 */
using System.Collections.Generic;
using LANBEREL.Edo.Repository.ExchangeFlow.Core;
using LANBEREL.Edo.Repository.PackageBuilder;

namespace LANBEREL.Edo.Repository.Services {
	public interface IConfiguredExchangeFlowService : IExchangeFlowService {
		IList<INewPackageBuilder> Run(INewPackageBuilder inputBuilder, FlowContext environment);
	}
}
