/*
 * Handles an incoming package that carries an error document. Execute takes the connection, DAL
 * facade, current message and reporting statistics from the shared environment and requires the
 * package to contain the "сообщениеОбОшибке" document. It then branches on whether the message has
 * a top document. With one, HandleTransactionError marks that document as an error, moves its
 * statistics counters, saves the error as a child and deletes waiting related documents. Without
 * one, HandleTopError picks a route from the sender's tax code and saves the error as a new
 * top-level document. Execute finally publishes Error as the DocumentType.
 */
using System;
using System.Linq;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Tax.Transport.Packages.Xml;
using TORDALOR.Tax.RepositoryXml;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.Transport.Misc;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.DAL.QueryObjects;

namespace LANBEREL.Tax.Transport.Processing
{
    /// <summary>
    /// Обработчик входящих документов. 
    /// Действие для ошибочных сообщений.
    /// </summary>
    internal class ErrorAction : Action
    {
        public override void Execute(ActionContext cntx)
        {
            cntx.NotNull("cntx");

            // Services are read from the shared environment by string key, so these keys must
            // match the ones used when the data was put there.
            var connection = cntx.Environment.GetData<IConnection>("ConnectionEntity");
            var db = cntx.Environment.GetData<ITaxDalFacade>("DalFacade");
            var msg = cntx.Environment.GetData<IMessage>("CurrentMessage");
            var reportingStatisctic = cntx.Environment.GetData<ITaxReportingStatisticRepository>("ReportingStatistic");

            // The error document is required, and its absence is reported through
            // Helper.RaiseException before either handler runs.
            var errorXml = cntx.InputBuilder.PackageXml.FindDocumentByType("сообщениеОбОшибке");
            if (errorXml == null)
            {
                Helper.RaiseException(Text.Context_FindDocumentInPackage, string.Format(Text.ErrDocumentNotFoundByType, "сообщениеОбОшибке"), null);
            }

            // The top document decides the branch: an existing one means the error answers a known
            // exchange, otherwise the error becomes a top-level document of its own.
            var topDoc = db.Repositories.DocumentRepository.GetTopDocumentFor(msg);
            if (topDoc != null)
            {
                HandleTransactionError(topDoc, connection, db, msg, reportingStatisctic, cntx, errorXml);
            }
            else
            {
                HandleTopError(connection, db, msg, reportingStatisctic, cntx, errorXml);
            }

            // This is set after either branch, so later actions see the content type as Error.
            cntx.Environment.PutData("DocumentType", DocumentContentType.Error);
        }

        /// <summary>
        /// Records an error that belongs to the exchange headed by topDoc, saving both the changed
        /// top document and the new error document.
        /// </summary>
        private void HandleTransactionError(IDocument topDoc, IConnection connection, ITaxDalFacade db, IMessage msg, 
            ITaxReportingStatisticRepository reportingStatisctic, ActionContext cntx, DocumentInfoXml errorXml)
        {
            IConnection currentConnection;
            // In representative mode the statistics use the first available connection whose route
            // identifier equals the top document's route identifier; First throws if none matches.
            if (connection.Company.RepresentativeMode == LANBEREL.Repository.Enums.RepresentativeModeEnum.Representative)
            {
                currentConnection =
                    db.Repositories.ConnectionRepository.Query(
                        new ConnectionQueryParam {IsAvailable = true, RouteIdentifier 
                            = topDoc.RelatedRoute.Identifier.ToString()})
                        .First();
            }
            else
            {
                currentConnection = connection;
            }
            
            // Counters move only for non-outgoing documents still in the None state: the count
            // leaves the not-accepted bucket and enters the negative one. Queries (IsXmlQuery or
            // IsInfoRequest) use the query counters and everything else uses the document
            // counters. Documents already decided keep their state and counters.
            if (topDoc.AcceptState == DocumentAcceptState.None 
                && topDoc.Direction != Infrastructure.DAL.Enums.Direction.Outgoing)
            {
                topDoc.AcceptState = DocumentAcceptState.NegativeEssContract;
                if (topDoc.IsXmlQuery || topDoc.IsInfoRequest)
                {
                    reportingStatisctic.DecrementCounter(
                        currentConnection.Company, topDoc.RelatedRoute, CounterType.NotAcceptedQueriesCount);
                    reportingStatisctic.IncrementCounter(
                        currentConnection.Company, topDoc.RelatedRoute, CounterType.NegativeEssContractQueriesCount);
                }
                else
                {
                    reportingStatisctic.DecrementCounter(
                        currentConnection.Company, topDoc.RelatedRoute, CounterType.NotAcceptedDocumentsCount);
                    reportingStatisctic.IncrementCounter(
                        currentConnection.Company, topDoc.RelatedRoute, CounterType.NegativeEssContractCount);
                }
            }
            topDoc.IsError = true;

            // Clearing Viewed makes the top document show as unread, and the viewed counter is
            // adjusted only when the flag actually changes.
            if (topDoc.Viewed)
            {
                topDoc.Viewed = false;
                reportingStatisctic.UpdateCounterOnViewedChanged(currentConnection.Company, topDoc);
            }

            var doc = TaxTransportHelper.SaveIncomingDocument(cntx.InputBuilder.Package, errorXml, topDoc, msg, db,
                DocumentContentType.Error);
            doc.Order693ContentType = ContentType.Xml;

            // topDoc is saved because its AcceptState, IsError and Viewed may have changed above.
            db.Repositories.DocumentRepository.Save(topDoc); // обновить topDoc
            db.Repositories.DocumentRepository.Save(doc);

            reportingStatisctic.AddIncomingTransaction(currentConnection.Company, doc, null);

            // Waiting, non-attachment documents related to topDoc are deleted once the error has
            // been recorded.
            var queryParam = new TaxDocumentQueryParam {RelatedForDocument = topDoc, IsWaiting = true, IsAttachment = false};
            foreach (var d in db.Repositories.DocumentRepository.Query(queryParam))
            {
                db.Repositories.DocumentRepository.Delete(d);
            }
        }

        /// <summary>
        /// Records an error for which no top document exists, creating the error itself as a
        /// top-level document on a route of the connection.
        /// </summary>
        private void HandleTopError(IConnection connection, ITaxDalFacade db, IMessage msg,
            ITaxReportingStatisticRepository reportingStatisctic, ActionContext cntx, DocumentInfoXml errorXml)
        {
            // This path is refused in representative mode, so the representative connection lookup
            // used by the other branch is not needed here.
            if (connection.Company.RepresentativeMode == LANBEREL.Repository.Enums.RepresentativeModeEnum.Representative)
            {
                throw new TORDALOR.Tax.Repository.RepositoryException("Инициирующее СОО пришло на УП");
            }

            var route = connection.Routes.FirstOrDefault(r => r.TaxCode == cntx.InputBuilder.PackageXml.Sender.ID);
            if (route == null)
            {
                // With no route matching the sender, only the sender ID "9965" falls back to the
                // connection's first route. For example, sender "9965" with routes [A, B] gets A.
                // Any other sender, or a connection without routes, ends in RepositoryException.
                if (cntx.InputBuilder.PackageXml.Sender.ID != "9965")
                {
                    throw new TORDALOR.Tax.Repository.RepositoryException(
                        string.Format("У {0} нет маршрута в {1}", connection.Order693Guid,
                                                            cntx.InputBuilder.PackageXml.Sender.ID));
                }

                if (!connection.Routes.Any())
                {
                    throw new TORDALOR.Tax.Repository.RepositoryException(
                        string.Format("У {0} нет маршрутов", connection.Order693Guid));
                }

                route = connection.Routes.First();
            } 
            
            // Only the negative counter is incremented, because the document is created directly
            // in the NegativeEssContract state and was never counted as not accepted.
            reportingStatisctic.IncrementCounter(connection.Company, route, CounterType.NegativeEssContractCount);

            var doc = TaxTransportHelper.SaveTopIncomingDocument(cntx.InputBuilder.Package, errorXml, route, msg, db,
                DocumentContentType.Error, DocumentAcceptState.NegativeEssContract);
            doc.Order693ContentType = ContentType.Xml;

            db.Repositories.DocumentRepository.Save(doc);
            reportingStatisctic.AddIncomingTransaction(connection.Company, doc, null);
        }
    }
}
