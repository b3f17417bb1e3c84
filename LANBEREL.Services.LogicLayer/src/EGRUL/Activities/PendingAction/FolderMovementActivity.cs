/*
 * Moves everything under the EGRUL folder of the configured database directory into the sibling
 * folder named by ModuleType.ContractorsCheck's description, walking subfolders recursively.
 * InnerRun resolves both paths and stops quietly if the source is absent. It then creates the
 * destination and hands off to MoveFilesAndDirectories. A file whose name already exists at the
 * destination stays in the source. Folders are recreated rather than moved, so the source folder
 * tree remains in place.
 */
using System;
using System.IO;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Services.LogicLayer.EGRUL.Activities.PendingAction {
    public class FolderMovementActivity : Activity {
        private IApplicationSettingsService _settingsService;

        public FolderMovementActivity(IApplicationSettingsService settingsService) {
            _settingsService = settingsService;
        }

        protected override void InnerRun(IProgressReport progress) {
            progress.ReportProgress("Запущена активность перемещения данных из папки EGRUL в ContractorsCheck");

            try {
                string databaseDirrectoryPath = _settingsService.GetSetting<string>("inf:DatabaseDirrectoryPath");

                // With a setting of C:\Db this yields C:\Db\EGRUL.
                string sourceSupplierDirectoryPath = string.Format(databaseDirrectoryPath + @"\{0}", "EGRUL");
                string destSupplierDirectoryPath = string.Format(databaseDirrectoryPath + @"\{0}", ModuleType.ContractorsCheck.ToDescription());
                                
                // With no source folder there is nothing to move, so the activity ends without
                // reporting anything further.
                if (!Directory.Exists(sourceSupplierDirectoryPath)) {
                    return;
                }

                if (!Directory.Exists(destSupplierDirectoryPath)) {
                    Directory.CreateDirectory(destSupplierDirectoryPath);
                }

                MoveFilesAndDirectories(sourceSupplierDirectoryPath, destSupplierDirectoryPath);
            } catch (Exception ex) {
                // A failure in reading the settings or in any file operation is reported instead
                // of thrown. Files moved before the failure stay moved.
                progress.ReportError(ex);
            }
        }

        /// <summary>
        /// Moves this level's files first, then recurses into each subfolder after creating its
        /// counterpart under the destination.
        /// </summary>
        private void MoveFilesAndDirectories(string sourceDirectory, string destDirectory) {
            var directories = Directory.GetDirectories(sourceDirectory);
            var files = Directory.GetFiles(sourceDirectory);

            if (files != null && files.Count() > 0) {
                foreach (var file in files) {
                    var fileNameOnly = Path.GetFileName(file);

                    var destination = string.Format(destDirectory + @"\{0}", fileNameOnly);

                    // Skipping existing names avoids the IOException that File.Move throws when
                    // the target already exists.
                    if (!File.Exists(destination)) {
                        File.Move(file, destination);
                    }
                }
            }

            if (directories != null && directories.Count() > 0) {
                foreach (var directory in directories) {
                    string destinationDir = string.Format(@"{0}\{1}", destDirectory, new DirectoryInfo(directory).Name);

                    if (!Directory.Exists(destinationDir)) {
                        Directory.CreateDirectory(destinationDir);
                    }

                    MoveFilesAndDirectories(directory, destinationDir);
                }
            }
        }
    }
}
