/*
 * Bindable adapter for one group node in the group tree: its name, per-node counters, related
 * connections, context commands and selection.
 */
using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Адаптер для привязки к UI.
    /// </summary>
    public interface IGroupTreeViewAdapter : INotifyPropertyChanged
    {
        string Name { get; }
        /// <summary>
        /// Maps each navigation tree node to its count.
        /// </summary>
        IDictionary<NavigationTreeNodes, long> Nodes { get; }

        long ExchangesCount { get; }
        long LettersCount { get; }
        long TotalCount { get; }
        void RaiseCounters();

        IEnumerable<IConnection> RelatedConnections { get; }

        ICommandCollection ContextMenuCommands { get; }

        bool IsSelected { get; set; }
    }
}
