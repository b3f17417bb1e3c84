/*
 * Wraps a dictionary entry as a tree node that loads its children lazily, on a background task
 * started the first time Nodes is read. The UI is notified once children are available. A node
 * backed by an external entry waits until LoadItems is executed with true before it loads. An
 * ordinary node reports its busy state to the parent through a callback, while an external node
 * reports it through its own IsChildrenLoading. Each child is handed a callback that sets this
 * node's IsChildrenLoading. Load errors are shown through the error action on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Infrastructure.Module.Services
{
    public class HierarhicalDictionaryNode : PropertyChangedObject, IDictionaryNode
    {
        private readonly object _threadLock = new object();
        private IDictionaryBaseEntry _entry;
        /// <summary>
        /// Only LoadItemsHandler sets this flag. GetNodes uses it to gate loading for external
        /// nodes.
        /// </summary>
        private bool _isExternalLoadAllowed;
        /// <summary>
        /// Starts as an empty array, so a read of Nodes that returns before the background load
        /// finishes gets an empty set.
        /// </summary>
        private IDictionaryNode[] _nodes;
        private bool _isChildrenLoading;
        /// <summary>
        /// Once true, Nodes stops starting tasks and GetNodes returns at once. It stays false after
        /// a failed load, so a later read of Nodes tries again.
        /// </summary>
        private bool _isChildrenLoaded;
        private Action<string> _showErrorAction;
        private bool _isExternalSource;

        private ICommand _loadItemsCommand;
        
        public HierarhicalDictionaryNode(IDictionaryBaseEntry entry, Action<bool> setParentBusyState, Action<string> showErrorAction)
        {
            Key = entry.Key;
            Value = entry.Label;
            SetParentBusyStateAction = setParentBusyState;
            _showErrorAction = showErrorAction;
            _isExternalSource = entry is DeSerializationExternalEntry;

            _loadItemsCommand = new DelegateCommand<object>(LoadItemsHandler);
            _entry = entry;            
            _nodes = Enumerable.Empty<IDictionaryNode>().ToArray();
        }

        public string Key
        {
            get;
            set;
        }

        public string Value
        {
            get;
            set;
        }

        public bool IsExternalSource
        {
            get { return this._isExternalSource; }
            set
            {
                _isExternalSource = value;

                this.RaisePropertyChanged(() => this.IsExternalSource);
            }
        }

        public bool IsChildrenLoading
        {
            get { return _isChildrenLoading; }
            set
            {
                if (_isChildrenLoading == value)
                {
                    return;
                }

                _isChildrenLoading = value;
                this.RaisePropertyChanged(() => this.IsChildrenLoading);
            }            
        }

        public Action<bool> SetParentBusyStateAction
        {
            get;
            set;
        }

        public ICommand LoadItems
        {
            get { return _loadItemsCommand; }
            set
            {
                _loadItemsCommand = value;

                RaisePropertyChanged(() => LoadItems);
            }
        }

        #region --Nodes Property--

        public IEnumerable<IDictionaryNode> Nodes
        {
            get
            {                
                if(_isChildrenLoaded)
                {
                    return _nodes;
                }

                // Every read made before loading succeeds starts another task. The lock in
                // GetNodes runs these tasks one after another, and they return early once loading
                // has succeeded. For an external node that is not yet allowed to load, each task
                // only resets the busy state.
                Task.Factory.StartNew(GetNodes);
              
                return _nodes;
            }
        }

        private void LoadItemsHandler(Object arg)
        {
            // The command parameter must be a boxed bool. Null or any other type throws here.
            bool LoadItem = (bool)arg;

            if (IsExternalSource && LoadItem && !_isChildrenLoaded)
            {
                _isExternalLoadAllowed = true;
                // Raising the Nodes change makes bindings read Nodes again. The getter then starts
                // the load that the flag now allows.
                RaisePropertyChanged(() => this.Nodes);
            }
        }

        private void GetNodes()
        {
            lock (_threadLock)
            {
                if (IsChildrenLoading || _isChildrenLoaded)
                {
                    return;
                }

                // Non-external nodes always load here. External nodes load only after
                // LoadItemsHandler has set the flag; otherwise the code skips straight to
                // SetBusy(false).
                if (!IsExternalSource || IsExternalSource && _isExternalLoadAllowed)
                {
                    this.SetBusy(true);

                    try
                    {
                        if (_entry is IDictionaryGroup)
                        {
                            var group = (IDictionaryGroup)_entry;

                            // If GroupsCollection or EntriesCollection is null, the matching
                            // variable is null, and the null check below handles that case.
                            var groups = group.GroupsCollection.With(g => g.Cast<IDictionaryBaseEntry>());
                            var entries = group.EntriesCollection.With(e => e.Cast<IDictionaryBaseEntry>());

                            // When both collections are null, _nodes keeps its previous value but
                            // the node is still marked as loaded.
                            if (groups != null || entries != null)
                            {
                                // Subgroups come first, then entries. Union also drops duplicates
                                // by default equality. Each child's busy callback sets this node's
                                // IsChildrenLoading, so a non-external child's load shows as
                                // loading on this node.
                                _nodes = (groups ?? Enumerable.Empty<IDictionaryBaseEntry>()).Union(entries ?? Enumerable.Empty<IDictionaryBaseEntry>()).Select(a => new HierarhicalDictionaryNode(a, isBusy => this.IsChildrenLoading = isBusy, this._showErrorAction)).Cast<IDictionaryNode>().ToArray();
                            }
                        }
                        else
                        {
                            // Any entry that is not a group is cast to IDictionaryEntry. Any other
                            // type throws, and the general catch below turns that into an error
                            // message.
                            _nodes = ((IDictionaryEntry)_entry).EntriesCollection.With(x => x.Select(e => new HierarhicalDictionaryNode(e, isBusy => this.IsChildrenLoading = isBusy, this._showErrorAction)).Cast<IDictionaryNode>().ToArray());
                        }

                        _isChildrenLoaded = true;
                    }
                    catch (DictionaryLoadException ex)
                    {
                        // A DictionaryLoadException produces a message that names the missing
                        // element and asks the user to load a current dictionary in the update
                        // center.
                        UIThreadDispatcher.Instance.Invoke(() => _showErrorAction.Invoke(string.Format("Не удалось найти элемент справочника {0}. Необходимо загрузить в центре обновлений актуальный справочник.", ex.ElementName)));
                    }
                    catch (Exception ex)
                    {
                        UIThreadDispatcher.Instance.Invoke(() => _showErrorAction.Invoke(string.Format("Ошибка загрузки элемента справочника {0}: {1}", _entry.Key, ex.Message)));
                    }
                }

                // This runs whether loading succeeded, failed or was skipped by the external gate.
                // It does not run after the early return above.
                this.SetBusy(false);

                // Bindings are notified only when children exist. Reading Nodes again after a
                // successful load returns the array without starting a new task.
                if (_nodes != null && _nodes.Length > 0)
                {
                    UIThreadDispatcher.Instance.Invoke(() => this.RaisePropertyChanged(() => this.Nodes));
                }
            }
        }

        #endregion

        private void SetBusy(bool isBusy)
        {
            // Non-external nodes report busy to the parent, and external nodes show their own
            // loading state. Both updates are marshalled to the UI thread.
            if (!this.IsExternalSource)
            {
                UIThreadDispatcher.Instance.Invoke(() => SetParentBusyStateAction.Invoke(isBusy));

                return;
            }

            UIThreadDispatcher.Instance.Invoke(() => IsChildrenLoading = isBusy);
        }

        public override string ToString()
        {
            return string.Format("{0} - {1}", Key, Value);
        }
    }
}
