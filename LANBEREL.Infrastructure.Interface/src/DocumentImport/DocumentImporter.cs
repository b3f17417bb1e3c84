/*
 * Runs a document through registered import activities and reports which of them accepted it.
 * Single-document import walks _canImportActivities in registration order. It configures and runs
 * each one, turns each acceptance into a success entry and collects refusals as text. When nothing
 * accepts, one failure entry carries that text. Group import builds activities from registered
 * accessors and stops at the first one that accepts. Subclasses supply only the fallback document
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Intreface;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Infrastructure.Interface.DocumentImport
{
    public abstract class DocumentImporter<T> : IDocumentImporter<T>
    {
        #region Fields

        private List<ICanDocImportActivity<T>> _canImportActivities;
        /// <summary>
        /// These are factories rather than instances: each ImportGroup call asks them for an
        /// activity and passes that call's progress report.
        /// </summary>
        private List<Func<IProgressReport, ICanDocsGroupImportActivity<T>>> _canImportGroupActivitiesAccessors;

        #endregion


        public DocumentImporter()
        {
            _canImportActivities = new List<ICanDocImportActivity<T>>();
            _canImportGroupActivitiesAccessors = new List<Func<IProgressReport, ICanDocsGroupImportActivity<T>>>();
        }

        protected abstract string GetImportedDocName(T importedDocInfo);

        public IEnumerable<IDocumentImportInfo> Import(T importedDocInfo)
        {
            // Convenience overload: progress goes to a background reporter, every confirmation is
            // answered yes, and no company chooser is given.
            return Import(importedDocInfo, new ProgressReportBackground(), text => true, null);
        }

        public IEnumerable<IDocumentImportInfo> Import(T importedDocInfo, IProgressReport progressReport, 
            Func<string, bool> showConfirm, Func<IEnumerable<ICompany>, ICompany> chooseCompanyFunc)
        {
            // Holds refusal reasons, one line per activity; they are used only when no activity
            // accepted.
            var importErrors = new StringBuilder();

            var importInfos = new List<IDocumentImportInfo>();


            BuildImportInfos(importedDocInfo, progressReport, importErrors, importInfos, showConfirm, chooseCompanyFunc);

            return importInfos;
        }

        private void BuildImportInfos(T importedDocInfo, IProgressReport progressReport, StringBuilder importErrors, List<IDocumentImportInfo> importInfos,
            Func<string, bool> showConfirm, Func<IEnumerable<ICompany>, ICompany> chooseCompanyFunc)
        {
            foreach (var activity in _canImportActivities)
            {
                // The same activity instances serve every Import call, so the document, the
                // confirm callback and, where supported, the company chooser are reset before Run.
                activity.SetImporInfo(importedDocInfo);
                activity.SetShowConfirm(showConfirm);
                (activity as IActivityWithChooseCompany)?.SetChooseCompanyFunc(chooseCompanyFunc);
                activity.Run(progressReport);
                //если активность включилась в загрузку
                if (activity.CanImport)
                {
                    // There is one success entry per accepting activity, so a document taken by
                    // two modules yields two entries. The activity's own DocumentName wins over
                    // the fallback.
                    importInfos.Add(new DocumentImportInfo
                    {
                        IsImportSuccess = true,
                        CompanyName = activity.CompanyName,
                        Module = activity.ModuleType,
                        ImportedDocName = activity.DocumentName ?? GetImportedDocName(importedDocInfo),
                        ImportActivity = activity.ImportActivity,
                        ImportDescription = LANBEREL.Resources.Common.Text.DocumentImportSuccess,
                        NeedShowNotificationActualVersion = (activity as ICanDocImportActivityVersionCheck)?.NeedShowActualVersionNotification ?? false,
                        IsDocumentHasTheForm = (activity as ICheckDocumentHasTheForm)?.IsDocumentHasTheForm ?? false
                    }
                    );
                }
                else
                {
                    // Each line is the module's string value, a colon and the activity's
                    // description.
                    importErrors.AppendLine(activity.ModuleType.ToStringValue() + ": " + activity.ImportDescription);
                }
            }

            // The single failure entry has a null module and activity; if any activity accepted,
            // the refusal text is discarded.
            if (importInfos.Count == 0)
                importInfos.Add(new DocumentImportInfo
                {
                    IsImportSuccess = false,
                    CompanyName = string.Empty,
                    Module = null,
                    ImportedDocName = GetImportedDocName(importedDocInfo),
                    ImportActivity = null,
                    ImportDescription = importErrors.ToString()
                }
               );
        }

        public void RegCanImportActivity(ICanDocImportActivity<T> activity)
        {
            // An activity whose Name is already registered is ignored. Otherwise an earlier
            // activity of the same concrete type is removed and the new one is appended. For
            // example, with [A1, B] registered, adding A2 (same type as A1, new Name) gives [B,
            // A2], so A2 now runs after B.
            if (_canImportActivities.Any(a => a.Name == activity.Name))
                return;
            var activityIndex = _canImportActivities.FindIndex(a => activity.GetType().FullName == a.GetType().FullName);
            if(activityIndex > -1)
                _canImportActivities.RemoveAt(activityIndex);
            _canImportActivities.Add(activity);
        }

        public IDocumentsGroupImportInfo ImportGroup(IProgressReport progressReport, IEnumerable<T> importedDocsInfo,
            Func<string, bool> showConfirm, Func<IEnumerable<ICompany>, ICompany> chooseCompanyFunc)
        {
            foreach (var canActivityAccessor in _canImportGroupActivitiesAccessors)
            {
                // Accessors are tried in registration order; the first activity whose CanImport is
                // true ends the loop, and later ones never run.
                var canActivity = canActivityAccessor(progressReport);

                canActivity.SetImporInfo(importedDocsInfo);
                canActivity.SetShowConfirm(showConfirm);
                (canActivity as IActivityWithChooseCompany)?.SetChooseCompanyFunc(chooseCompanyFunc);

                canActivity.Run(progressReport);

                if (canActivity.CanImport)
                {
                    return 
                        new DocumentsGroupImportInfo 
                        { 
                            ImportActivities = canActivity.ImportActivities, 
                            IsImportSuccess = true,
                            ImportedFiles = canActivity.FilesToGroupImport
                        };
                }
            }

            // With no accepting group activity, ImportedFiles is left null as well.
            return new DocumentsGroupImportInfo { ImportActivities = null, IsImportSuccess = false };
        }

        public void RegCanImportGroupActivity(Func<IProgressReport, ICanDocsGroupImportActivity<T>> activityAccessor)
        {
            _canImportGroupActivitiesAccessors.Add(activityAccessor);
        }
    }
}
