/*
 * Declares a report or document entry that bundles descriptive fields with the operations a caller
 * can run on it. The delegate members are filled in by whoever creates the entry: open, view and
 * copy each receive a string callback, SetViewedAction takes nothing, and the delete, check and
 * send members are factories that take a view delegate and return an activity. The remaining
 * members are text fields, flags, status values and nullable year, period, category and correction
 * number.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Delegates;
using LANBEREL.Repository.Enums;
using Action = System.Action;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public interface IReportingInformation : IEntity
    {
        Action<Action<string>> OpenEditAction { get; set; } 
        Action<Action<string>> OpenViewAction { get; set; } 
        ReportShowDetailsDelegate ShowDetailsAction { get; set; } 
        Action SetViewedAction { get; set; } 
        Action<Action<string>> CopyAction { get; set; } 
        Func<ReportConfirmViewDelegate, IActivity> DeleteActivity { get; set; } 
        Func<ReportOpenViewDelegate, IDocumentCheckActivity> CheckActivity { get; set; } 
        Func<ReportConfirmViewDelegate, IDocumentSendActivity> SendActivity { get; set; } 

        string FileName { get; set; } 
        string Description { get; set; } 
        string Theme { get; set; } 
        string RouteRegNumber { get; set; } 
        string CompanyName { get; set; } 
        string Knd { get; set; } 
        string Version { get; set; } 

        bool IsDocument { get; set; } 
        bool IsExchange { get; set; } 
        bool Viewed { get; set; } 

        DateTime CreationDate { get; set; } 

        ModuleType ModuleType { get; set; } 

        StatementStatus Status { get; set; } 
        CheckDocumentState CheckState { get; set; } 

        /// <summary>
        /// Type is a plain int here, unlike the enum-typed status fields.
        /// </summary>
        int Type { get; set; } 

        IList<IAdditionalAction> AdditionalActions { get; set; }
        string DepartmentCode { get; set; }


        string RegionCode { get; set; }
        string RegionName { get; set; }

        bool IsIncoming { get; set; }

        #region members required for syncing (only SPS21)

		/// <summary>
		/// Nullable, so entries without a year, period or category can leave them unset.
		/// </summary>
		int? ReportingYear { get; set; }
		IReportingPeriod ReportingPeriod { get; set; }
        int? Category { get; set; }

        #endregion members required for syncing (only SPS21)

        string Comment { get; set; }

        string UserLogin { get; set; }

        bool IsDocumentHasTheForm { get; set; }

		int? CorrectionNumber { get; set; }
    }
}
