/*
 * Carries the data for creating a document exchange: view mode, form info and connection, and
 * optionally an exchange to copy. Selected workers and reporting month can be assigned after
 * construction. PfrFormType is read through FormInfo and is not stored.
 */
using LANBEREL.FormInfrastructure;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Forms;

namespace LANBEREL.Pfr.Module.Events
{
    internal class CreateExchangeEventArgs
    {
        public CreateExchangeEventArgs(ViewMode viewMode, IPfrFormInfo formInfo, IConnection connection)
        {
            ViewMode = viewMode;
            FormInfo = formInfo;
            Connection = connection;
        }

        /// <summary>
        /// Same as the first constructor, plus CopiedExchange. With the first constructor,
        /// CopiedExchange stays null.
        /// </summary>
        public CreateExchangeEventArgs(ViewMode viewMode, IPfrFormInfo formInfo, IDocumentExchange copiedExchange, IConnection connection)
        {
            ViewMode = viewMode;
            FormInfo = formInfo;
            Connection = connection;
            CopiedExchange = copiedExchange;
        }

        public IDocumentExchange CopiedExchange
        {
            get; 
            set;
        }

        public IConnection Connection
        {
            get;
            set;
        }

        public ViewMode ViewMode
        {
            get;
            set;
        }

        public IPfrFormInfo FormInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Computed on every read from FormInfo.ReportingInfo, so it throws NullReferenceException
        /// if FormInfo or its ReportingInfo is null.
        /// </summary>
        public FormType PfrFormType
        {
            get
            {
                return FormInfo.ReportingInfo.FormType;
            }
        }

        /// <summary>
        /// Neither constructor sets this, so it is null until a caller assigns it.
        /// </summary>
        public System.Collections.Generic.IList<IShortWorkerInfo> SelectedWorkers
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, and neither constructor sets it, so it is null until a month is assigned.
        /// </summary>
        public int? SelectedReportingMonth
        {
            get; 
            set;
        }
    }
}
