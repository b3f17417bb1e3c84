/*
 * Runs the cameral check of a document in the background and keeps its results for display.
 * StartCameralDocumentChecks first asks the service whether any check applies to the document. If
 * one does, it overwrites the document content with the supplied data, checks it against the
 * related documents and stores the wrapped results through the CameralResults setter. That setter
 * keeps a list snapshot and raises the derived error count and flag. ShowAllResults only changes
 * which of the stored results the getter returns.
 */
namespace LANBEREL.Tax.Module.Views
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.CameralCheckModel.Enums;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Tax.LogicLayer.Services;
    using LANBEREL.Tax.Module.Views.DocumentChecksViewUtility;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Cameral (control ratio) check of a document against its related documents. Only broken
    /// ratios are shown unless ShowAllResults is set.
    /// </summary>
    internal class DocumentCameralCheckViewModel : WithCommandsViewModel, IDocumentCameralCheckViewModel
    {
        private readonly ICameralCheckService _cameralService;
        /// <summary>
        /// Starts empty, so the count and the filter work before any check has run.
        /// </summary>
        private IEnumerable<ICameralCheckResultAdapter> _results = Enumerable.Empty<ICameralCheckResultAdapter>();
        private bool _isCameralBusy;
        private bool _hasCameralChecks;
        private bool _showAllResults;

        public DocumentCameralCheckViewModel(ICameralCheckService cameralService)
        {
            _cameralService = cameralService;
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        public int CameralErrorsCount
        {
            // Counts only Error results across everything stored, whatever ShowAllResults says;
            // warnings and failed checks are not counted.
            get { return _results.Count(r => r.AdaptedItem.CheckStatus == ControlCheckStatus.Error); }
        }

        public bool HasCameralErrors
        {
            get { return CameralErrorsCount > 0; }
        }

        public bool IsCameralBusy
        {
            get { return _isCameralBusy; }
            private set
            {
                _isCameralBusy = value;
                RaisePropertyChanged(() => IsCameralBusy);
            }
        }

        public bool HasCameralChecks
        {
            get { return _hasCameralChecks; }
            private set
            {
                _hasCameralChecks = value;
                RaisePropertyChanged(() => HasCameralChecks);
            }
        }

        public bool ShowAllResults
        {
            get { return _showAllResults; }
            set
            {
                _showAllResults = value;
                RaisePropertyChanged(() => ShowAllResults);
                // CameralResults is raised as well, because its getter filters on this flag.
                RaisePropertyChanged(() => CameralResults);
            }
        }

        public IEnumerable<ICameralCheckResultAdapter> CameralResults
        {
            get
            {
                // By default only Success is hidden: given Success, Warning and Error results, the
                // list shows two of them, and all three once ShowAllResults is set.
                return ShowAllResults
                    ? _results
                    : _results.Where(r => r.AdaptedItem.CheckStatus != ControlCheckStatus.Success);
            }
            set
            {
                // Null clears the results; ToList fixes a snapshot, so the count, the flag and the
                // filtered list all read the same items.
                _results = (value ?? Enumerable.Empty<ICameralCheckResultAdapter>()).ToList();
                RaisePropertyChanged(() => CameralResults);
                RaisePropertyChanged(() => CameralErrorsCount);
                RaisePropertyChanged(() => HasCameralErrors);
            }
        }

        /// <summary>
        /// The actual data is written into the document before the check; the callback runs however
        /// the check ends.
        /// </summary>
        public Task StartCameralDocumentChecks(IDocument DocumentToCheck, Stream ActualDocumentData, IEnumerable<IDocument> relatedDocuments, Action callback)
        {
            // Set on the calling thread before the task starts, so the busy state shows at once;
            // the other properties change on a worker thread.
            IsCameralBusy = true;
            return Task.Factory.StartNew(() =>
            {
                HasCameralChecks = _cameralService.HasCheckFor(DocumentToCheck);
                if (!HasCameralChecks)
                {
                    // When no check applies, the content is left untouched and the previous
                    // results are cleared.
                    CameralResults = null;
                    return;
                }

                ActualDocumentData.Position = 0;
                // Truncating first stops old bytes from trailing after shorter new data, and both
                // positions are rewound so the copy and the check each read from the start.
                DocumentToCheck.Content.SetLength(0);
                ActualDocumentData.CopyTo(DocumentToCheck.Content);
                DocumentToCheck.Content.Position = 0;

                CameralResults = _cameralService.Check(DocumentToCheck, relatedDocuments ?? Enumerable.Empty<IDocument>())
                    .Select(r => (ICameralCheckResultAdapter)new CameralCheckResultAdapter(r))
                    .ToList();
            }).ContinueWith(t =>
            {
                // The returned task is this continuation, which runs whether the work completed or
                // faulted.
                IsCameralBusy = false;
                callback?.Invoke();
            });
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }
    }
}
