/*
 * Holds the view state of one group node in the tree: its name, its connections, the context menu
 * commands handed in by the tree view model and a table of per-node counters. The table starts
 * empty and is filled from outside, after which the count properties derive the exchange, letter
 * and overall totals from it. RaiseCounters must be called after the table changes, since writing
 * to the dictionary raises no notifications.
 */
using System.Collections.Generic;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Common;
using Microsoft.Practices.Prism.Commands;
using System.Linq.Expressions;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Адаптер для GroupTreeNode
    /// </summary>
    internal class GroupTreeViewAdapter : PropertyChangedObject, IGroupTreeViewAdapter
    {
        /// <summary>
        /// Имя группы
        /// </summary>
        private readonly string _name;
        /// <summary>
        /// Таблица нод
        /// </summary>
        private readonly IDictionary<NavigationTreeNodes, long> _nodes;
        /// <summary>
        /// Таблица с соединения, попадающим в группу
        /// </summary>
        private readonly IEnumerable<IConnection> _relatedConnections;
        /// <summary>
        /// Команды для контекстного меню
        /// </summary>
        private readonly ICommandCollection _contextMenuCommands;

        /// <summary>
        /// Set by the tree when a group is chosen or cleared.
        /// </summary>
        private bool _isSelected;

        /// <summary>
        /// Инициализация экземпляра класса
        /// </summary>
        public GroupTreeViewAdapter(string name, IEnumerable<IConnection> relatedConnections, ICommandCollection contextMenuCommands)
        {
            _name = name;
                
            _relatedConnections = relatedConnections;
            // A SortedDictionary indexer throws KeyNotFoundException for a missing key, so the
            // count properties need every node they read to be filled first.
            _nodes = new SortedDictionary<NavigationTreeNodes, long>();
            _contextMenuCommands = contextMenuCommands;
        }
        /// <summary>
        /// Имя
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Таблица нод
        /// </summary>
        public IDictionary<NavigationTreeNodes, long> Nodes
        {
            get { return _nodes; }
        }

        /// <summary>
        /// Кол-во обменов
        /// </summary>
        public long ExchangesCount
        {
            // With Accepted 3, Processing 2 and Rejected 1 this gives 6.
            get { return _nodes[NavigationTreeNodes.AcceptedNode] + _nodes[NavigationTreeNodes.ProcessingNode] + _nodes[NavigationTreeNodes.RejectedNode]; }
        }

        /// <summary>
        /// Кол-во входящих + кол-во исходящих
        /// </summary>
        public long LettersCount
        {
            get { return _nodes[NavigationTreeNodes.OutInfoRequestNode] + _nodes[NavigationTreeNodes.InInfoRequestNode]; }
        }

        /// <summary>
        /// Общее количество
        /// </summary>
        public long TotalCount
        {
            // With 6 exchanges, In 4 and Out 1 letters, Dirty 2 and Error 1 this gives 14;
            // NotProcessedNode is not part of this total.
            get { return ExchangesCount + LettersCount + _nodes[NavigationTreeNodes.DirtyNode] + _nodes[NavigationTreeNodes.ErrorNode]; }
        }

        /// <summary>
        /// Связанные соединения
        /// </summary>
        public IEnumerable<IConnection> RelatedConnections
        {
            get { return _relatedConnections; }
        }

        public ICommandCollection ContextMenuCommands
        {
            get { return _contextMenuCommands; }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                // Notifies on every set, even when the value does not change.
                RaisePropertyChanged(() => IsSelected);
            }
        }

        /// <summary>
        /// Обновить таблицу нод
        /// </summary>
        public void RaiseCounters()
        {
            // Nodes is raised too because its contents change in place while the dictionary
            // reference stays the same.
            RaisePropertyChanged(() => Nodes);
            RaisePropertyChanged(() => ExchangesCount);
            RaisePropertyChanged(() => LettersCount);
            RaisePropertyChanged(() => TotalCount);
        }
    }
}
