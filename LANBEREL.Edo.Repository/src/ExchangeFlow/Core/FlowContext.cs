/*
 * Abstract flow state: subclasses supply typed key-value storage, and callers set the exchange,
 * transaction and package rules.
 */
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.Package;

namespace LANBEREL.Edo.Repository.ExchangeFlow.Core {
  public abstract class FlowContext {
    public abstract T GetData<T>(string key);
    public abstract void PutData<T>(string key, T value);
    public IExchangeConfig Exchange { get; set; }
    public ITransactionConfig TransactionRule { get; set; }
    public IPackageRule PackageRule { get; set; }
  }
}
