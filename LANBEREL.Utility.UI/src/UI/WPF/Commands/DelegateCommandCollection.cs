using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;

namespace LANBEREL.Utility.UI.WPF.Commands
{
    /// <summary>
    /// Prism commands by key, kept typed so that their owner can raise CanExecuteChanged on them.
    /// </summary>
    public class DelegateCommandCollection<TKey> : Dictionary<TKey, DelegateCommandBase>
    {
    }
}
