/*
 * Base for one flow step, which works only through the given ActionContext.
 */
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.ExchangeFlow.Core;

namespace LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions {
  public abstract class ProcessAction {
    public abstract void Execute(ActionContext context);
  }
}
