/*
 * Exports an accepted tax document as a package for the bank. OnUnloadPackageForBank opens a new
 * unit-of-work scope, proposes a zip name built from the document name and asks for a target path
 * with AskSaveFile. It then builds the unload activity for that path. Only when a path was chosen
 * does it raise a dialog host, show the progress view in it and publish the activity through
 * ActivityRunReportingEvent. CanUnloadPackageForBank enables the command only for an accepted
 * document.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Win32;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Utility.MVVM;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.Module.Views
{
    public sealed partial class TaxDocumentViewModel
    {
        private void OnUnloadPackageForBank()
        {
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                var actions = new Dictionary<IActivity, Action>();

                string zipName = CreateZipName(_document);
                var file = AskSaveFile("Сохранение документа", "Все файлы|*.*", zipName);
                // The activity is built even when the dialog was cancelled and file is null; it is
                // only handed on inside the check below.
                IActivity activity = _taxActivities.GetUnloadPackageForBankActivity(_document, file);
                // The reporting event takes activities paired with follow-up actions; this one has
                // none.
                actions.Add(activity, null);
                if (!file.IsNullEmpty())
                {
                    var host = _hostFactory.CreateHost();
                    DialogRequest.Raise(host);
                    // The progress view is placed in the new host's region before the activity is
                    // published.
                    _regionManager.RequestNavigate(host.RegionName, LANBEREL.Repository.Constants.CommonViewNames.ProgressReportView);

                    _eventAggregator.GetEvent<ActivityRunReportingEvent>()
                        .Publish(new ActivityRunReportingEventArg("Загрузка документов", "Загрузка документов прошла успешно", actions));
                }
            }
        }

        private bool CanUnloadPackageForBank()
        {
            return _document != null
                && _document.AcceptState == DocumentAcceptState.Accepted;
        }

        private string AskSaveFile(string title, string filter, string defaultFileName)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            sfd.Filter = filter;
            sfd.Title = title;
            if (defaultFileName != null)
            {
                sfd.FileName = defaultFileName;
            }
            var result = sfd.ShowDialog();
            // ShowDialog returns a nullable bool, so a null result is treated like a cancel and
            // yields null.
            if (result != true)
            {
                return null;
            }

            return sfd.FileName;
        }

        /// <summary>
        /// Falls back to OriginalName when Name is null or empty, and replaces everything from the
        /// first dot on with ".zip": "report.v2.xml" gives "report.zip", and ".xml" gives ".zip".
        /// If both names are empty, that empty value is returned unchanged.
        /// </summary>
        private string CreateZipName(IDocument doc)
        {
            var tmp = string.IsNullOrEmpty(doc.Name) ? doc.OriginalName : doc.Name;
            if (!string.IsNullOrEmpty(tmp))
            {
                var parts = tmp.Split(new char[] { '.' });
                if (parts.Length > 0)
                {
                    tmp = parts[0] + ".zip";
                }
            }
            return tmp;
        }
    }
}
