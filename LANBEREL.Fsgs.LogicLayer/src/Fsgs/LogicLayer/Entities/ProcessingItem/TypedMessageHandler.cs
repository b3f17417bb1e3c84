/*
 * Base for handlers that process one received transaction of a given package version.
 * HandleTransaction stores the transaction, exchange, package and queue item in fields and calls
 * the subclass's Handle. When HasReply is true, it refreshes the connection and department data
 * and then calls Reply. The helper methods read those fields, so they are only meaningful during
 * Handle or Reply. Each HandleTransaction call replaces the fields, so one instance handles one
 * transaction at a time. Reply transactions are built from the connection's and department's
 * addresses and numbers, stamped with the subclass's Version.
 */
using System;
using System.Collections.Generic;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Fsgs.Repository.Packaging;
using LANBEREL.Fsgs.LogicLayer.Entities.Exchange;
using LANBEREL.Fsgs.Repository.Infrastructure;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Fsgs;

namespace LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem
{
    internal abstract class TypedMessageHandler : IMessageHandler
    {
        protected IFsgsDalFacade _dalFacade;
        protected IDocumentExchange Exchange;
        protected ITransaction Transaction;
        protected Package Package;
        protected IProcessingQueueItem QueueItem;
        protected IConnection Connection { get; private set; }
        protected abstract PackageVersion Version { get; }
        private readonly IFsgsActivitiesSet _activitiesSet;

        protected TypedMessageHandler(IFsgsDalFacade dalFacade, IFsgsActivitiesSet activitiesSet)
        {
            _dalFacade = dalFacade;
            _activitiesSet = activitiesSet;
        }

        public void HandleTransaction(ITransaction tran, IDocumentExchange exchange, Package package,
                                      IProcessingQueueItem queueItem)
        {
            Exchange = exchange;
            Transaction = tran;
            Package = package;
            QueueItem = queueItem;

            // Taken from the exchange, not the queue item, so the reply template and the update
            // activities use the exchange's own connection.
            Connection = exchange.Connection;

            Handle();

            if (HasReply)
            {
                // The update activities run synchronously before Reply, so the reply transaction
                // is created only after they finish.
                UpdateConnectionFsgsDepartment();
                Reply();
            }
        }

        protected abstract void Handle();
        protected virtual bool HasReply { get { return false; } }

        protected virtual void Reply()
        {
        }

        protected void AddTextToMessageWarning(String warning)
        {
            if (string.IsNullOrEmpty(warning))
                return;

            Transaction.AddWarning(warning);
        }

        /// <summary>
        /// With the flag false, a non-empty header is always added, even without a warning. With
        /// the flag true, it is added only when the transaction has no warning yet and a warning is
        /// given. For example, empty Warning with header "h" and warning "x" adds "h" then "x";
        /// repeating the call adds only "x".
        /// </summary>
        protected void AddTextToMessageWarning(String warning, String header, bool addHeaderOnlyIfMessageWarningEmpty)
        {
            bool hasWarning = !string.IsNullOrEmpty(warning);

            if (!string.IsNullOrEmpty(header))
                if (!addHeaderOnlyIfMessageWarningEmpty || (string.IsNullOrEmpty(Transaction.Warning) && hasWarning))
                    Transaction.AddWarning(header);

            if (hasWarning)
                Transaction.AddWarning(warning);
        }

        protected void UpdateDocumentExchangeWarning()
        {
            // Copies the transaction's whole accumulated warning text to the exchange;
            // TryAddWarning decides whether it is taken.
            if (!string.IsNullOrEmpty(Transaction.Warning))
                Exchange.TryAddWarning(Transaction.Warning);
        }

        protected ITransaction GetReplyTransactionTemplate(TransactionType type)
        {
            // The reply is added to the exchange as an incoming transaction, dated in UTC and
            // marked with this handler's package version.
            ITransaction transaction = Exchange.AddTransaction(type, TransactionDirection.In);
            transaction.CreateDate = DateTime.UtcNow;
            transaction.Status = TransactionStatus.Created;
            transaction.FromEmail = Connection.Email;
            transaction.ToEmail = Connection.Department.Email;
            transaction.FromRegNumber = Connection.Okpo;
            transaction.ToRegNumber = Connection.Department.RegNumber;
            transaction.PackageVersion = Version;
            return transaction;
        }

        private static void AddZipEntry(ICSharpCode.SharpZipLib.Zip.ZipOutputStream zipStream, String fileName, Byte[] fileContent)
        {
            ICSharpCode.SharpZipLib.Zip.ZipEntry ze = new ICSharpCode.SharpZipLib.Zip.ZipEntry(fileName);
            zipStream.PutNextEntry(ze);
            zipStream.Write(fileContent, 0, fileContent.Length);
        }

        private void UpdateConnectionFsgsDepartment()
        {
           
           // Runs a connection update in Update mode, then a department-info update for the
           // connection's department, each reporting to a background progress reporter.
           var updateConnection = _activitiesSet.GetUpdateConnectionActivity(Connection, UpdateMode.Update);

           updateConnection.Run(new ProgressReportBackground());
           
            var departments = new List<IDepartment>() { Connection.Department };

            if (Connection.Department != null)
                departments.Add(Connection.Department);

            var updateDepartmentsInfo = _activitiesSet.GetUpdateDepartmentsInfoActivity(Connection.Department);
            updateDepartmentsInfo.Run(new ProgressReportBackground());
        }
    }
}
