/*
 * Wraps a company importer so it can run as an activity. The constructor stores the importer,
 * certificate, result callback and modal-region factory, and InnerRun passes all four, together
 * with the progress reporter, to a single ICompanyImporter.Import call.
 */
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Activities;
using System;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
    public class CompanyImportActivity : Activity
    {
        /// <summary>
        /// Сертификат
        /// </summary>
        private X509Certificate2 _cert;

        /// <summary>
        /// Receives the import status and event arguments from the importer; this class only
        /// forwards it.
        /// </summary>
        private Action<ImportCompanyStatus, CompositCompanyAndModulEventArgs> _importResultAction;

        private readonly Func<string> _createModalRegion;

        /// <summary>
        /// Экземпляр импортера
        /// </summary>
        private ICompanyImporter _importer;

        /// <summary>
        /// No argument is checked for null here; each value is stored as given and used only when
        /// the activity runs.
        /// </summary>
        public CompanyImportActivity(ICompanyImporter importer, X509Certificate2 cert, Action<ImportCompanyStatus, CompositCompanyAndModulEventArgs> importResultAction, Func<string> createModalRegion)
        {
            _importer = importer;
            _cert = cert;
            _importResultAction = importResultAction;
            _createModalRegion = createModalRegion;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            _importer.Import(_cert, progress, _importResultAction, _createModalRegion);
        }
    }
}
