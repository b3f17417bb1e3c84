/*
 * Contract for a dialog view model that edits one site string and is validated through
 * IDataErrorInfo.
 */
using System;
using System.ComponentModel;

using Microsoft.Practices.Prism.Regions;

using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    internal interface IEditSiteViewModel : IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime, IDataErrorInfo
    {
        String Site { get; set; }
        /// <summary>
        /// Takes the starting site value and an action that receives a string.
        /// </summary>
        void ConfigureViewModel(String site, Action<string> saveAction);
    }
}
