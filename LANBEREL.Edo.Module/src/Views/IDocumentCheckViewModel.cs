using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Module;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Runs format and logic checks on a document, and IsTalmetraBussy stays true while a check is
    /// running.
    /// </summary>
    public interface IDocumentCheckViewModel : IWithCommandsViewModel, INavigationAware, IRegionMemberLifetime
    {
        bool IsTalmetraBussy { get; }

        /// <summary>
        /// Errors go to OnError; the stream must still be readable when the check runs.
        /// </summary>
        Task<ITalmetraResult> StartTalmetraDocumentChecks(IDocument DocumentToCheck, Stream ActualDocumentData, Action<Exception> OnError);
    }
}
