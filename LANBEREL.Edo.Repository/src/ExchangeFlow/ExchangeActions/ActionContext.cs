/*
 * Holds what one action works on: the incoming builder and the shared FlowContext. The action can
 * set CancelAction and add to OutputBuilders.
 */
using System.Collections.Generic;
using LANBEREL.Edo.Repository.ExchangeFlow.Core;
using LANBEREL.Edo.Repository.PackageBuilder;

namespace LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions {
  public class ActionContext {
    public ActionContext(INewPackageBuilder inputBuilder, FlowContext environment){
      InputBuilder = inputBuilder;
      Environment = environment;
      // OutputBuilders starts empty, not null. Its setter is private, so results are added to this
      // one list.
      OutputBuilders = new List<INewPackageBuilder>();
    }

    public INewPackageBuilder InputBuilder 
    {
      get;private set; 
    }

    public FlowContext Environment {
      get;private set;
    }

    public bool CancelAction { get; set; }
    public IList<INewPackageBuilder> OutputBuilders { get; private set; }
  }
}
