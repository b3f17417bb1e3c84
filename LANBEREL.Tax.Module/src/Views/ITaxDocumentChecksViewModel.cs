/*
 * Contract for the view model that runs Talmetra and cameral checks on a tax document and shows
 * their results. Callers either start a check through CheckAsync, Check or CheckWithIncludesAsync,
 * or hand in finished results through SetCheckResults; the two error counts and the two info view
 * models expose the outcome to the view. Every check method takes a navigateFunc that turns the
 * list of Talmetra errors into pairs of error and navigation delegate, so each error can be linked
 * to a place to navigate to.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.MVVM;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.TalmetraCheck;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxDocumentChecksViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, Microsoft.Practices.Prism.Regions.IRegionMemberLifetime
    {
        int TalmetraErCount { get; }
        int CameralErCount { get; }

        IDocumentTalmetraCheckViewModel TalmetraInfo { get; }
        IDocumentCameralCheckViewModel CameralInfo { get; }
        void SetTalmetraCompletedAction(Action act);
        bool IsShowCheckResults { get; set; }
        void SetCheckResults(ITalmetraResult talmetraResult, IEnumerable<ICameralCheckResult> cameralResults);
        /// <summary>
        /// The data arrives as a Func&lt;Stream&gt; rather than a stream, so the implementation
        /// decides when to obtain it; the callback is a completion hook alongside the returned
        /// Task.
        /// </summary>
        Task CheckAsync(IDocument document, Func<Stream>  getActualDataFunc, Func<IList<ITalmetraError>, IEnumerable<KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>>> navigateFunc, Action callback);
        void Check(IDocument document, Func<Stream> getActualDataFunc, Func<IList<ITalmetraError>, IEnumerable<KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>>> navigateFunc);

        /// <summary>
        /// Returns void despite the Async name, so callers cannot await it and the callback is the
        /// only completion hook the signature offers; includes pairs each included document with
        /// its form info.
        /// </summary>
        void CheckWithIncludesAsync(IDocument document, IDictionary<IDocument, IFormInfo> includes, Func<Stream> getActualDataFunc,
            Func<IList<ITalmetraError>, IEnumerable<KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>>> navigateFunc, Action callback);

        UserDialogRequest InfoDialog { get; }
    }

}
