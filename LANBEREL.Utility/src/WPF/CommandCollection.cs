/*
 * Dictionary of commands whose indexer returns null for a missing key instead of throwing;
 * CommandCollection fixes the key type to string.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace LANBEREL.Utility.WPF
{
    public class CommandCollection<TKey> : Dictionary<TKey, ICommand>, ICommandCollection<TKey>
    {
        public new ICommand this[TKey key]
        {
            get
            {
                ICommand command;
                return TryGetValue(key, out command) ? command : null;
            }
            // Setting adds or replaces an entry, like the base indexer.
            set { base[key] = value; }
        }
    }

    public class CommandCollection : CommandCollection<string>, ICommandCollection
    {
    }
}
