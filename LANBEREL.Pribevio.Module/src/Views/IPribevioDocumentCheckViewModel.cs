using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.Pribevio.ControlRelationships;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    ///     Provides interaction with the view of form's verification processes
    /// </summary>
    public interface IPribevioDocumentCheckViewModel : IWithCommandsViewModel, INotifyPropertyChanged, IRegionMemberLifetime
    {
        /// <summary>
        ///     Gets count of errors during TALMETRA checking
        /// </summary>
        int TalmetraErrCount { get; }

        /// <summary>
        ///     Gets count of errors during internal controls checking
        /// </summary>
        int ControlCheckErrCount { get; }

        /// <summary>
        ///     Sets results of checking
        /// </summary>
        /// <param name="talmetraResult">Results of TALMETRA checking</param>
        /// <param name="cameralResults">Results of internal controls checking</param>
        void SetCheckResults(ITalmetraResult talmetraResult, IEnumerable<IControlCheckResult> cameralResults);

        /// <summary>
        ///     Gets or sets results of TALMETRA checking
        /// </summary>
        ITalmetraResult TalmetraCheckResult { get; set; }

        /// <summary>
        ///     Gets results of internal controls checking
        /// </summary>
        IEnumerable<IControlCheckResult> ControlCheckResult { get; }

        /// <summary>
        ///     Gets or sets a value indicating whether to show all results of internal controls checking
        /// </summary>
        bool ShowAllControlCheckResults { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to show checking results that related to employer only
        /// </summary>
        bool OnlyEmployerResults { get; set; }

        /// <summary>
        ///     Gets a value indicating whether can show results for employer only
        /// </summary>
        bool CanEmployerResults { get; }
    }
}
