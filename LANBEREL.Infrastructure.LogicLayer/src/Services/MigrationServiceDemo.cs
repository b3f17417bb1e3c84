/*
 * Implements IMigrationService with fixed answers that do not depend on any stored data, its
 * arguments or any earlier call.
 */
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services.Migration.Utility;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Common;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Temp;
using System.ComponentModel.DataAnnotations;

namespace LANBEREL.Infrastructure.LogicLayer.Services
{
    /// <summary>
    /// Migration stub: it never asks for migration and always reports success without doing any
    /// work.
    /// </summary>
    public class MigrationServiceDemo : IMigrationService
    {

        /// <summary>
        /// Takes no dependencies and holds no state, so every instance behaves the same.
        /// </summary>
        public MigrationServiceDemo()
        {

        }
        public bool NeedMigration
        {
            get
            { return false; }
        }

        /// <summary>
        /// The progress report, cancel delegate and settings are never read, so nothing is
        /// reported, cancelling has no effect, and null arguments are accepted.
        /// </summary>
        public IMigrationResult RunMigration(IProgressReport progressReport, NeedCancelDelegate needCancel, MigrationSettings settings)
        {
            // Only IsSuccess is set; other MigrationResult members keep that type's defaults.
            return new MigrationResult() { IsSuccess = true };
        }

    }
}
