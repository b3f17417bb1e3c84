/*
 * Contract for a Prism region view model that exposes commands and a date selection.
 */
using System;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IPfrSendDetailsViewModel : IWithCommandsViewModel, IRegionMemberLifetime, INavigationAware
    {
        #region Public

        /// <summary>
        /// Nullable, so a bound date picker can stay empty.
        /// </summary>
        DateTime? SelectedDate { get; set; }

        #endregion
    }
}
