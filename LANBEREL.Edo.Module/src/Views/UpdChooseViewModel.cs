/*
 * Holds a list of UPD entries and shows it one page at a time so the user can choose one. Init
 * replaces the list, clears the selection and the close flag, and returns to page 1, so it is
 * called before each use. Choose passes the selection to the callback given to Init and sets
 * CanCloseDialog; Cancel sets the flag without calling the callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.Module.Presenters;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Lets the user pick one of the given UPD documents, page by page.
    /// </summary>
    public class UpdChooseViewModel : WithCommandsViewModel, IUpdChooseViewModel
    {
        private List<UpdChooseAdapter> _allUpds = new List<UpdChooseAdapter>();
        private Action<UpdChooseAdapter> _chooseUpdAction;
        private UpdChooseAdapter _selectedUpd;
        private int _currentPageNumber = 1;
        private int _itemsPerPage = 20;
        private bool _canCloseDialog;

        public UpdChooseViewModel()
        {
            // Choose is available only while an entry is selected.
            _commands["Choose"] = new DelegateCommand(Choose, () => SelectedUpd != null);
            _commands["Cancel"] = new DelegateCommand(() => CanCloseDialog = true);
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            private set { _canCloseDialog = value; RaisePropertyChanged("CanCloseDialog"); }
        }

        public IEnumerable<UpdChooseAdapter> Upds
        {
            // Page n starts at item (n-1) times the page size. With 20 per page, page 3 shows
            // items 40 to 59, and fewer or none past the end of the list.
            get { return _allUpds.Skip((CurrentPageNumber - 1) * ItemsPerPage).Take(ItemsPerPage).ToList(); }
        }

        public UpdChooseAdapter SelectedUpd
        {
            get { return _selectedUpd; }
            set { _selectedUpd = value; RaisePropertyChanged("SelectedUpd"); }
        }

        public int CurrentPageNumber
        {
            get { return _currentPageNumber; }
            // The page is clamped to at least 1, so the skip count is never negative; Upds is
            // raised because the visible page changes.
            set { _currentPageNumber = Math.Max(1, value); RaisePropertyChanged("CurrentPageNumber"); RaisePropertyChanged("Upds"); }
        }

        public int TotalItemsCount
        {
            get { return _allUpds.Count; }
            // The count always comes from the list: a value that is set is ignored, and only a
            // notification is raised.
            set { RaisePropertyChanged("TotalItemsCount"); }
        }

        public int ItemsPerPage
        {
            get { return _itemsPerPage; }
            // The page size is at least 1, so every page shows at least one item while any remain.
            set { _itemsPerPage = Math.Max(1, value); RaisePropertyChanged("ItemsPerPage"); RaisePropertyChanged("Upds"); }
        }

        public void Init(IEnumerable<UpdChooseAdapter> upds, Action<UpdChooseAdapter> chooseUpdAction)
        {
            // A null input gives an empty list, and the copy keeps later changes to the source out
            // of this list.
            _allUpds = (upds ?? Enumerable.Empty<UpdChooseAdapter>()).ToList();
            _chooseUpdAction = chooseUpdAction;
            SelectedUpd = null;
            CanCloseDialog = false;
            CurrentPageNumber = 1;
            RaisePropertyChanged("TotalItemsCount");
        }

        private void Choose()
        {
            _chooseUpdAction?.Invoke(SelectedUpd);
            CanCloseDialog = true;
        }
    }
}
