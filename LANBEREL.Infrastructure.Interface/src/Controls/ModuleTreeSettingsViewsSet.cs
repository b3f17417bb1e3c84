/*
 * Collects settings-view factories and builds the views from them on demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Infrastructure.Interface.Controls
{
  public class ModuleTreeSettingsViewsSet : IModuleTreeSettingsViewsSet
  {
    private readonly ICollection<Func<IModuleTreeSettingsView>> _moduleTreeSettingsViewsFuncs;

    public ModuleTreeSettingsViewsSet()
    {
      this._moduleTreeSettingsViewsFuncs = new List<Func<IModuleTreeSettingsView>>();
    }

    public IEnumerable<IModuleTreeSettingsView> GetAllViews()
    {
      // Invokes every registered factory again on each call, in registration order, and ToArray
      // runs them immediately rather than on later enumeration.
      return this._moduleTreeSettingsViewsFuncs.Select(f => f.Invoke()).ToArray();
    }

    public void RegView(Func<IModuleTreeSettingsView> getViewFunc)
    {
      this._moduleTreeSettingsViewsFuncs.Add(getViewFunc);
    }
  }
}
