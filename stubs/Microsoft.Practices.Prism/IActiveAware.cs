// Replacement for Prism 4 (Microsoft.Practices.Prism), which no registry here serves: an object
// that can be active or not, which a CompositeCommand that monitors activity takes into account.
using System;

namespace Microsoft.Practices.Prism
{
    public interface IActiveAware
    {
        bool IsActive { get; set; }

        event EventHandler IsActiveChanged;
    }
}
