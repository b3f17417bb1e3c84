/*
 * Keeps flow data in a per-instance string-keyed dictionary.
 */
using System.Collections.Generic;
using LANBEREL.Edo.Repository.PackageBuilder;

namespace LANBEREL.Edo.Repository.ExchangeFlow.Core {
  public class DictionaryFlowContext : FlowContext {
    private Dictionary<string, object> _dataStore;
    public DictionaryFlowContext() {
      _dataStore = new Dictionary<string, object>();
    }

    public override T GetData<T>(string key) {
      if(_dataStore.ContainsKey(key)) {
        // A missing key gives default(T), such as null or 0. A stored value that isn't a T throws
        // InvalidCastException here.
        return (T)_dataStore[key];
      }
      return default(T);
    }

    public override void PutData<T>(string key, T value) {
      // The indexer replaces an existing entry instead of throwing on a duplicate key.
      _dataStore[key] = value;
    }
  }
}
