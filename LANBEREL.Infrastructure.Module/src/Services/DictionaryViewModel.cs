/*
 * Backs a picker for a named hierarchical dictionary. It loads the dictionary's nodes on demand
 * through ISerializableDictionaryService and HierarhicalDictionaryAdapter, and takes the header
 * from the adapter. When the user confirms a choice, the key of the selected node becomes
 * SelectedValue. IsDictionaryOpen must already be true when OpenDictionaryCommand runs, or nothing
 * loads. Select and Cancel both close the dictionary. Load failures go to the caller's error
 * action, and the node list and open flag are then reset.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.Interface.Entities;
using System.Collections.ObjectModel;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Input;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.Module.Services
{
    public class DictionaryViewModel : BaseViewModel, IDictionaryViewModel
    {
        private ISerializableDictionaryService _dictionaryService;
        private ObservableCollection<IDictionaryNode> _dicItems;
        private string _dictionaryName;

        private ICommand _selectCommand;
        private ICommand _openDictionaryCommand;

        private bool _isDictionaryOpen;
        private IDictionaryNode _selectedNode;
        private ICommand _cancelCommand;

        private string _selectedValue;
        private string _dicHeader;
        private Action<string> _showErrorAction;
        /// <summary>
        /// Stays 0 unless the dictionary name matches one of the three file names in the
        /// constructor. The comparison is exact and case-sensitive, so "oktmo.xml" keeps 0.
        /// </summary>
        private int _maxValueLength;

        /// <summary>
        /// showErrorAction goes both to the adapter and to OnError, which calls it without a null
        /// check.
        /// </summary>
        public DictionaryViewModel(string dictionaryName, ISerializableDictionaryService dictionaryService, Action<string> showErrorAction)
        {
            _dictionaryService = dictionaryService;
            _dictionaryName = dictionaryName;
            _showErrorAction = showErrorAction;

            // Starting with an empty collection means the first open sees Count == 0 and loads the
            // dictionary.
            Nodes = new List<IDictionaryNode>().ToObservableCollection();

            // Value length limits for these dictionary files; other dictionaries keep 0.
            if (_dictionaryName == "OKTMO.xml")
                MaxValueLength = 11;

            if (_dictionaryName == "OKATO.xml")
                MaxValueLength = 11;

            if (_dictionaryName == "OKVED_2.xml")
                MaxValueLength = 8;

            ConfigureCommands();
        }

        public string DictionaryHeader
        {
            get { return _dicHeader; }
            set
            {
                _dicHeader = value;
                RaisePropertyChanged(() => DictionaryHeader);
            }
        }

        public ObservableCollection<IDictionaryNode> Nodes
        {
            get
            {
                return _dicItems;
            }
            private set
            {
                _dicItems = value;
                RaisePropertyChanged(() => Nodes);
            }
        }

        public IDictionaryNode SelectedItem
        {
            get
            {
                return _selectedNode;
            }
            set
            {
                _selectedNode = value;
                RaisePropertyChanged(() => SelectedItem);
            }
        }

        public bool IsDictionaryOpen
        {
            get
            {
                return _isDictionaryOpen;
            }
            set
            {
                _isDictionaryOpen = value;
                RaisePropertyChanged(() => IsDictionaryOpen);
            }
        }

        public string SelectedValue
        {
            get
            {
                return _selectedValue;
            }
            set
            {
                _selectedValue = value;
                RaisePropertyChanged(() => SelectedValue);
            }
        }

        public int MaxValueLength
        {
            get
            {
                return _maxValueLength;
            }
            set
            {
                _maxValueLength = value;
                RaisePropertyChanged(() => MaxValueLength);
            }
        }

        public ICommand SelectCommand
        {
            get { return _selectCommand; }
        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        public ICommand OpenDictionaryCommand
        {
            get { return _openDictionaryCommand; }
        }

        private void ConfigureCommands()
        {
            _selectCommand = new DelegateCommand(SelectNodeHandler);
            _cancelCommand = new DelegateCommand(CancelHandler);
            _openDictionaryCommand = new DelegateCommand(OpenDictionaryHandler);
            // Raised after the command object is created, so a view already bound to the property
            // picks up the new command.
            RaisePropertyChanged(() => OpenDictionaryCommand);
        }

        private void OpenDictionaryHandler()
        {
            // Loads only while the dictionary is open.
            if (IsDictionaryOpen == false)
                return;

            // Nodes are loaded once and reused; after an error Nodes is null and a new load is
            // attempted on the next open.
            if (_dicItems == null || _dicItems.Count == 0)
            {
                // Only the service call and the adapter construction are guarded here. Both catch
                // branches end in OnError, so any failure leaves Nodes null and the dictionary
                // closed.
                try
                {
                    var dicAdapter = new HierarhicalDictionaryAdapter(_dictionaryService.GetDictionaryByName(_dictionaryName), _showErrorAction);
                    DictionaryHeader = dicAdapter.DictionaryHeader;
                    // Nodes is null after OnError, so a new collection is created before adding.
                    if (Nodes == null)
                        Nodes = new List<IDictionaryNode>().ToObservableCollection();
                    // AddRange appends to the existing collection. Nodes are not duplicated on a
                    // later open, because the guard above lets loading run only when the list is
                    // null or empty. If the adapter returns no nodes, the next open loads again.
                    Nodes.AddRange(dicAdapter.Nodes.ToObservableCollection());
                }
                catch (DictionaryLoadException ex)
                {
                    // A dictionary that failed to load points the user to the update centre to
                    // fetch a current one.
                    OnError(String.Format("Ошибка получения справочника {0}. Необходимо загрузить в центре обновлений актуальный справочник.", ex.ElementName));
                }
                catch (Exception ex)
                {
                    // Any other failure is reported with the dictionary file name and the
                    // exception message.
                    OnError(String.Format("Ошибка открытия справочника {0}: {1}", _dictionaryName, ex.Message));
                }
            }
        }

        private void SelectNodeHandler()
        {
            // Only the node's Key is copied. With nothing selected, SelectedValue keeps its
            // earlier value.
            if (SelectedItem != null)
                SelectedValue = SelectedItem.Key;

            // Closes the dictionary even with no selection, keeping the previous value.
            IsDictionaryOpen = false;
        }

        private void CancelHandler()
        {
            // Clearing the selection stops an earlier pick from being copied by a later Select
            // made without a new choice. SelectedValue itself is left as it was.
            SelectedItem = null;
            IsDictionaryOpen = false;
        }

        private void OnError(string message)
        {
            // The message is shown before Nodes is cleared and the dictionary closed. Setting
            // Nodes to null raises a change, so bound views see the empty state.
            _showErrorAction(message);
            // Clears the list so the view shows nothing after a failure.
            Nodes = null;
            IsDictionaryOpen = false;
        }
    }
}
