/*
 * Holds the latest document check result for a bound view and derives its error count from it.
 * SetCheckResults goes through the TalmetraCheckResult setter, which raises change notices for
 * both the result and the count, so a view bound to either refreshes together.
 */
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Модель представления результатов проверки документа.
    /// </summary>
    internal class FsrarDocumentCheckViewModel : WithCommandsViewModel, IFsrarDocumentCheckViewModel
    {
        private ITalmetraResult _talmetraCheckResult;

        public ITalmetraResult TalmetraCheckResult
        {
            get { return _talmetraCheckResult; }
            set
            {
                _talmetraCheckResult = value;
                RaisePropertyChanged(() => TalmetraCheckResult);
                // The count has no setter of its own; without this notice a bound count would keep
                // the previous result's value.
                RaisePropertyChanged(() => TalmetraErrorsCount);
            }
        }

        /// <summary>
        /// Число ошибок последней проверки; 0, если результата нет.
        /// </summary>
        public int TalmetraErrorsCount
        {
            get
            {
                return _talmetraCheckResult == null || _talmetraCheckResult.Errors == null
                    ? 0
                    : _talmetraCheckResult.Errors.Count;
            }
        }

        public void SetCheckResults(ITalmetraResult talmetraResult)
        {
            TalmetraCheckResult = talmetraResult;
        }

        public bool KeepAlive
        {
            get { return false; }
        }
    }
}
