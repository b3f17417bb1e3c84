using System;
using System.Collections.Generic;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    ///     Provides interaction with view model of navigation tree
    /// </summary>
    public interface IPribevioTreeViewModel : IViewModel, ICompanyConnectionInfo, IDisposable
    {
        /// <summary>
        ///     Gets commands
        /// </summary>
        ICommandCollection<NavigationTreeNodes> Commands { get; }

        /// <summary>
        ///     Gets commands for company contex menu item
        /// </summary>
        ICommandCollection ContextMenuCommands { get; }

        /// <summary>
        ///     Setups view model
        /// </summary>
        /// <param name="company">Company data</param>
        /// <param name="connections">Company connections</param>
        void SetupViewModel(ICompany company, IEnumerable<IConnection> connections);

        /// <summary>
        ///     Gets the count of answered and accepted items
        /// </summary>
        long AcceptedCount { get; }

        /// <summary>
        ///     Gets the count of rejected items
        /// </summary>
        long RejectedCount { get; }

        /// <summary>
        ///     Gets the count of processing items
        /// </summary>
        long ProcessingCount { get; }

        /// <summary>
        ///     Gets the count of changed items
        /// </summary>
        long DirtyCount { get; }

        /// <summary>
        ///     Gets the count of error items
        /// </summary>
        long ErrorCount { get; }

        /// <summary>
        ///     Gets the count of items that not yet processed
        /// </summary>
        long NotProcessedCount { get; }

        /// <summary>
        ///     Gets the count of reports
        /// </summary>
        long ReportsCount { get; }

        /// <summary>
        ///     Gets the count of exchagenes that waiting for response
        /// </summary>
        long NoticeCount { get; }

        /// <summary>
        ///     Gets or sets action to clear visual form
        /// </summary>
        Action ClearVisualForm { get; set; }

        /// <summary>
        ///     Gets a value indicating whether this instance is busy.
        /// </summary>
        /// <value> <c>true</c> if this instance is busy; otherwise, <c>false</c>. </value>
        bool IsBusy { get; }

        /// <summary>
        ///     Gets company data
        /// </summary>
        ICompany Company { get; }

        /// <summary>
        ///     Gets or sets whether is company mode
        /// </summary>
        bool IsCompanyMode { get; set; }

        /// <summary>
        ///     Получает или задает значение, указывающее на то, что узел раскрыт.
        /// </summary>
        bool IsExpanded { get; set; }

        /// <summary>
        ///     Gets a value indicating whether this item is selected.
        /// </summary>
        bool IsSelected { get; }

        /// <summary>
        ///     Gets view text
        /// </summary>
        NavigationTreeNodes State { get; }
    }
}
