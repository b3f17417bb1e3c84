/*
 * Shows a dictionary of elements one page at a time, with an ID filter and a case-insensitive
 * value filter. The source list is narrowed by a lazy LINQ query held in _filteredSource. The
 * filter setters rebuild that query, recount the pages and go back to page one. Every change of
 * page, page size or filter ends in UpdateDisplayedElements, which cuts the current page into
 * DisplayedDicElements. Navigation is exposed as commands whose CanExecute compares CurrentPage
 * with PagesCount, and the page size is read from and saved to the settings service under one key.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.TPL;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UserControls
{
    public class PagingDictionaryViewModel : BaseViewModel, IPagingDictionaryViewModel
    {
        /// <summary>
        /// Unfiltered elements as passed in; every filter change starts again from here.
        /// </summary>
        private IEnumerable<IDicElement> _source;
        /// <summary>
        /// Lazy query: each Count() or Skip re-enumerates _source, and the predicates read IDFilter
        /// and ValueFilter at that moment.
        /// </summary>
        private IEnumerable<IDicElement> _filteredSource;
        private ObservableCollection<IDicElement> _displayedDicElements = new ObservableCollection<IDicElement>();
        private IDicElement _selectedItem;
        private IFsgsSettingsService _settingsService;

        private TaskFactory _taskFactory;
        private CancellationTokenSource _tokenSource;

        /// <summary>
        /// Zero-based; CurrentPage exposes it one-based.
        /// </summary>
        private int _currentPageIndex;
        private int _itemsPerPage;
        private int _totalPages;

        private string _idFilter;
        private string _valueFilter;

        public PagingDictionaryViewModel(IEnumerable<IDicElement> source, IFsgsSettingsService settingsService)
        {
            _settingsService = settingsService;
            // 1 is passed as the default; this value is the divisor in every page count below.
            _itemsPerPage = _settingsService.GetSetting("fsgs:FSGSDicElementsPerPage", 1);
            _valueFilter = string.Empty;
            _tokenSource = new CancellationTokenSource();
            // Every page refresh is scheduled through this factory, which carries _tokenSource's
            // token and a CustomTaskScheduler(1, 1).
            _taskFactory = new TaskFactory(_tokenSource.Token, TaskCreationOptions.LongRunning, TaskContinuationOptions.ExecuteSynchronously, new CustomTaskScheduler(1, 1));

            NextPageCommand = new AutoCanExecuteCommandWrapper(
                new InputCommand(NextPage, () => CurrentPage < PagesCount));

            PreviousPageCommand = new AutoCanExecuteCommandWrapper(
                new InputCommand(PreviousPage, () => CurrentPage > 1));

            FirstPageCommand = new AutoCanExecuteCommandWrapper(
                new InputCommand(FirstPage, () => CurrentPage > 1));

            LastPageCommand = new AutoCanExecuteCommandWrapper(
                new InputCommand(LastPage, () => CurrentPage < PagesCount));

            // Enabled while either filter holds non-whitespace text.
            ClearFiltersCommand = new AutoCanExecuteCommandWrapper(
                new InputCommand(ClearFilters, () => !IDFilter.IsNullEmptyOrWhiteSpace() || !ValueFilter.IsNullEmptyOrWhiteSpace()));

            Initialize(source);
        }

        #region Pagin
        public int CurrentPage
        {
            get => _currentPageIndex + 1;
            set 
            {
                // Values above the page count are ignored, and setting the current page again
                // raises no notification and no refresh.
                if (value <= _totalPages)
                {
                    if (_currentPageIndex != value - 1)
                    {
                        _currentPageIndex = value - 1;
                        RaisePropertyChanged(() => CurrentPage);
                        UpdateDisplayedElements();
                    }
                }
            } 
        }

        public int PagesCount
        {
            get => _totalPages;
            set
            {
                _totalPages = value;
                RaisePropertyChanged(() => PagesCount);
            }
        }


        public int ElementsPerPage
        {
            get => _itemsPerPage;
            set
            {
                _itemsPerPage = value;
                RaisePropertyChanged(() => ElementsPerPage);

                // Page one is kept only if it does not exceed the page count at this moment.
                CurrentPage = 1;
                // Ceiling division: 23 filtered elements at 10 per page gives 23 / 10 = 2,
                // remainder 3, so 3 pages; an empty result gives 0 pages.
                PagesCount = _filteredSource.Count() / _itemsPerPage;

                if (_filteredSource.Count() % _itemsPerPage != 0)
                {
                    PagesCount += 1;
                }

                // Saved under the key the constructor reads, so a later instance starts with this
                // page size.
                _settingsService.SaveSetting("fsgs:FSGSDicElementsPerPage", value);

                UpdateDisplayedElements();
            }
        }

        public ObservableCollection<IDicElement> DisplayedDicElements
        {
            get => _displayedDicElements;
            set
            {
                _displayedDicElements = value;
                RaisePropertyChanged(() => DisplayedDicElements);
            }
        }

        public string IDFilter
        {
            // Null reads as empty, and Contains of an empty string lets every ID through.
            get => _idFilter ?? string.Empty;
            set
            {
                // Moves to the first page, stores the new ID filter, rebuilds the query and
                // recounts pages as ElementsPerPage does.
                CurrentPage = 1;
                _idFilter = value;
                RaisePropertyChanged(() => IDFilter);

                _filteredSource = ApplyFilter(_source);
                PagesCount = _filteredSource.Count() / _itemsPerPage;

                if (_filteredSource.Count() % _itemsPerPage != 0)
                {
                    PagesCount += 1;
                }

                UpdateDisplayedElements();
            }
        }

        public string ValueFilter
        {
            get => _valueFilter;
            set
            {
                CurrentPage = 1;
                // Stored lower-cased, so reading ValueFilter returns the lowered text; null
                // becomes empty.
                _valueFilter = value != null 
                    ? value.ToLower() 
                    : string.Empty;

                RaisePropertyChanged(() => ValueFilter);

                _filteredSource = ApplyFilter(_source);
                PagesCount = _filteredSource.Count() / _itemsPerPage;

                if (_filteredSource.Count() % _itemsPerPage != 0)
                {
                    PagesCount += 1;
                }

                UpdateDisplayedElements();
            }
        }

        public IDicElement SelectedItem
        {
            get => _selectedItem;
            set
            {
                _selectedItem = value;
                RaisePropertyChanged(() => SelectedItem);
            }
        }
        #endregion

        #region Commands
        public ICommand NextPageCommand { get; set; }
        public ICommand PreviousPageCommand { get; set; }
        public ICommand FirstPageCommand { get; set; }
        public ICommand LastPageCommand { get; set; }
        public ICommand ClearFiltersCommand { get; set; }

        public ICommand AcceptCommand { get; set; }
        public ICommand CancelCommand { get; set; }
        #endregion

        private IEnumerable<IDicElement> ApplyFilter(IEnumerable<IDicElement> sourceCollection)
        {
            IEnumerable<IDicElement> filteredCollection = sourceCollection;

            filteredCollection = ApplyIDFilter(filteredCollection);

            // CanApplyValueFilter is true when ValueFilter is empty, so the value condition is
            // added only when there is value text.
            if (!CanApplyValueFilter())
            {
                filteredCollection = ApplyValueFilter(filteredCollection);
            }

            return filteredCollection;
        }

        private IEnumerable<IDicElement> ApplyIDFilter(IEnumerable<IDicElement> filteredCollection)
        {
            // String.Contains is ordinal and case-sensitive, so ID matching respects case.
            return filteredCollection.Where(s => s.Id.Contains(IDFilter));
        }

        private IEnumerable<IDicElement> ApplyValueFilter(IEnumerable<IDicElement> filteredCollection)
        {
            // Elements with no Value always pass; the others match case-insensitively, e.g. the
            // filter "ab" keeps "xAbc".
            return filteredCollection.Where(s => s.Value.IsNullEmpty() || s.Value.ToLower().Contains(ValueFilter.ToLower()));
        }

        private bool CanApplyValueFilter()
        {
            return ValueFilter.IsNullEmpty();
        }

        private void UpdateDisplayedElements()
        {
            _taskFactory.StartNew(() =>
            {
                // Page 3 at 10 per page skips 20 and takes up to 10. CurrentPage and
                // ElementsPerPage are read when the task runs, not when it is scheduled. The new
                // collection replaces the old one, and the replacement raises a change for
                // DisplayedDicElements.
                DisplayedDicElements = _filteredSource.Skip((this.CurrentPage - 1) * this.ElementsPerPage)
                .Take(ElementsPerPage).ToObservableCollection();
            });
        }

        private void Initialize(IEnumerable<IDicElement> source)
        {
            _source = source;
            _filteredSource = ApplyFilter(source);

            // Same ceiling division as in ElementsPerPage, but it writes the field directly, so no
            // notification is raised during construction.
            _totalPages = _filteredSource.Count() / _itemsPerPage;
            if (_filteredSource.Count() % _itemsPerPage != 0)
            {
                _totalPages++;
            }

            UpdateDisplayedElements();
        }

        #region Commands Methods
        protected void NextPage()
        {
            // Keeps the index below the last page; CurrentPage++ goes through the setter with its
            // bound check.
            if (_currentPageIndex < _totalPages - 1)
            {
                CurrentPage++;
                UpdateDisplayedElements();
            }
        }

        protected void PreviousPage()
        {
            // Keeps the index from going below the first page.
            if (_currentPageIndex > 0)
            {
                CurrentPage--;
                UpdateDisplayedElements();
            }
        }

        protected void FirstPage()
        {
            if (_currentPageIndex != 0)
            {
                CurrentPage = 1;
                UpdateDisplayedElements();
            }
        }

        protected void LastPage()
        {
            if (_currentPageIndex != PagesCount - 1)
            {
                CurrentPage = PagesCount;
                UpdateDisplayedElements();
            }
        }

        protected void ClearFilters()
        {
            // Each assignment goes through its setter, so the list is refiltered and set back to
            // page one once per filter.
            IDFilter = string.Empty;
            ValueFilter = string.Empty;
        }
        #endregion
    }
}
