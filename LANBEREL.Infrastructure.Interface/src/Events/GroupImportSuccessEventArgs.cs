/*
 * Result of one item in a group import: document identity, company name, validity and the
 * activities for removing, checking, viewing and sending it, all set through public setters after
 * construction.
 */
using System;
using System.Windows;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Events.Args.DocumentsImport.Utility;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class GroupImportSuccessEventArgs : EventArgs
    {
        /// <summary>
        /// Leaves every property at its default: Guid.Empty for the identifier, null for the rest.
        /// </summary>
        public GroupImportSuccessEventArgs()
        {
        }
        public Guid DocumentIdentifier { get; set; }
        public string DocumentName { get; set; }
        /// <summary>
        /// Nullable, so null means no module was assigned.
        /// </summary>
        public ModuleType? Module { get; set; }
        /// <summary>
        /// Наименование организации
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// Null means no validity result was set, as distinct from true or false.
        /// </summary>
        public bool? IsDocumentValid { get; set; }

        public IActivity RemoveActivity { get; set; }
        public IDocumentCheckActivity CheckActivity { get; set; }
        public IDocumentViewActivity ViewActivity { get; set; }
        public IDocumentSendActivity SendActivity { get; set; }
        public UpdateGroupImportActivitiesDelegate UpdateGroupImportActivities { get; set; }
    }
}
