/*
 * Holds the results of two checks of a document: an ITalmetraResult with its error list, and a
 * list of control-ratio results. SetCheckResults replaces both and raises every property derived
 * from them. The shown list is computed on each read. It holds failed ratios only unless all are
 * requested, and it can be narrowed to employer-side ELN results. The error counters ignore these
 * display switches.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pribevio.ControlRelationships;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Results of the format-logical check and of the control ratios of a document. By default only
    /// failed control ratios are shown; for sick-leave sheets the list can be narrowed to the
    /// employer's part.
    /// </summary>
    internal class PribevioDocumentCheckViewModel : WithCommandsViewModel, IPribevioDocumentCheckViewModel
    {
        private ITalmetraResult _talmetraCheckResult;
        private IEnumerable<IControlCheckResult> _allControlCheckResults = Enumerable.Empty<IControlCheckResult>();
        private bool _showAllControlCheckResults;
        private bool _onlyEmployerResults;

        public int TalmetraErrCount
        {
            // Zero when there is no result or when it has no error list.
            get { return _talmetraCheckResult?.Errors?.Count ?? 0; }
        }

        public int ControlCheckErrCount
        {
            // Counts errors over all results, whatever the display switches say.
            get { return _allControlCheckResults.Count(r => r.CheckStatus == ControlCheckStatus.Error); }
        }

        public void SetCheckResults(ITalmetraResult talmetraResult, IEnumerable<IControlCheckResult> cameralResults)
        {
            // Set through the property so TalmetraErrCount is raised as well.
            TalmetraCheckResult = talmetraResult;
            // Null becomes empty; ToList keeps one snapshot so repeated reads do not re-run a
            // deferred source.
            _allControlCheckResults = (cameralResults ?? Enumerable.Empty<IControlCheckResult>()).ToList();
            RaisePropertyChanged(() => ControlCheckErrCount);
            RaisePropertyChanged(() => ControlCheckResult);
            RaisePropertyChanged(() => CanEmployerResults);
        }

        public ITalmetraResult TalmetraCheckResult
        {
            get { return _talmetraCheckResult; }
            set
            {
                _talmetraCheckResult = value;
                RaisePropertyChanged(() => TalmetraCheckResult);
                RaisePropertyChanged(() => TalmetraErrCount);
            }
        }

        public IEnumerable<IControlCheckResult> ControlCheckResult
        {
            get
            {
                var results = _showAllControlCheckResults
                    ? _allControlCheckResults
                    : _allControlCheckResults.Where(r => r.CheckStatus == ControlCheckStatus.Error);
                if (_onlyEmployerResults)
                {
                    // Applied after the status filter, it drops every result that is not an ELN
                    // result. Example: 3 errors, 2 of them ELN results and 1 of those for the
                    // employer, leave 1 row.
                    results = results.OfType<IElnControlCheckResult>().Where(r => r.ForEmployer).Cast<IControlCheckResult>();
                }
                // A new list on every read, so raising ControlCheckResult hands the view a fresh
                // collection.
                return results.ToList();
            }
        }

        public bool ShowAllControlCheckResults
        {
            get { return _showAllControlCheckResults; }
            set
            {
                _showAllControlCheckResults = value;
                RaisePropertyChanged(() => ShowAllControlCheckResults);
                RaisePropertyChanged(() => ControlCheckResult);
            }
        }

        public bool OnlyEmployerResults
        {
            get { return _onlyEmployerResults; }
            set
            {
                _onlyEmployerResults = value;
                RaisePropertyChanged(() => OnlyEmployerResults);
                RaisePropertyChanged(() => ControlCheckResult);
            }
        }

        public bool CanEmployerResults
        {
            // True when at least one ELN result is present, whatever its status.
            get { return _allControlCheckResults.OfType<IElnControlCheckResult>().Any(); }
        }

        public bool KeepAlive
        {
            get { return false; }
        }
    }
}
