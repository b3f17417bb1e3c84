using System.Collections.Generic;
using System.Windows.Input;

namespace LANBEREL.Utility.WPF
{
    /// <summary>
    /// Commands of a view model by key; views bind to them as <c>Commands[Key]</c>.
    /// </summary>
    public interface ICommandCollection<TKey> : IEnumerable<KeyValuePair<TKey, ICommand>>
    {
        /// <summary>
        /// Null for a key that has no command, so a binding to a command not configured yet finds
        /// nothing instead of failing.
        /// </summary>
        ICommand this[TKey key] { get; set; }

        bool ContainsKey(TKey key);

        void Add(TKey key, ICommand command);

        bool Remove(TKey key);

        void Clear();
    }

    /// <summary>
    /// Commands by name.
    /// </summary>
    public interface ICommandCollection : ICommandCollection<string>
    {
    }
}
