/*
 * Parameter dialog contract that lets the user pick a year and report format, then hands both to a
 * callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Services.DAL.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    internal interface IFinRequestParametersViewModel : IWithCommandsViewModel, INotifyPropertyChanged, INotifyCanCloseChanged, Microsoft.Practices.Prism.Regions.IRegionMemberLifetime
    {
        /// <summary>
        /// The callback receives the year and format in the same order as Year and FormatType.
        /// </summary>
        void Setup(Action<int, ReportFormatType> chooseAction);
        int Year { get; set; }
        IEnumerable<ReportFormatType> FormatTypes { get; }
        ReportFormatType FormatType { get; set; }
    }
}
