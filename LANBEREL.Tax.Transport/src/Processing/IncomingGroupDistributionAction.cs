/*
 * Handles an incoming group distribution package, either for one connection or for several
 * represented companies. When the current company works in representative mode and the message has
 * no top message, it works out the sender's tax authority code. It then collects every available
 * connection represented by that company that has a route to that code, and calls HandleDocument
 * once for each one. In any other case HandleDocument runs once for the current connection.
 * CreateConfirm builds the acceptance note through AcceptGroupDistributionNoteHelper.
 */
using System;
using System.Linq;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Transport.Signature;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.Transport.Processing
{
    /// <summary>
    /// Действие выполняющее обработку входящего пакета - группового уведомления о рассылке,
    /// группового приглашения, группового приглашения собственника на открытие суб. счетов ФЛ, 
    /// </summary>
    internal sealed class IncomingGroupDistributionAction : AbstractIncomingDocumentAction
    {
        #region Constructors

        public IncomingGroupDistributionAction()
        {
        }

        /// <summary>
        /// Forwards the confirmation-creation flag to the base action; the parameterless
        /// constructor leaves the base default in place.
        /// </summary>
        public IncomingGroupDistributionAction(bool useConfirmCreation) : base(useConfirmCreation)
        {
        }

        #endregion

        /// <summary>
        /// Перекрытое действие
        /// </summary>
        protected override void InnerExecute(ActionContext cntx)
        {
            // All services are read from the environment by key before branching, so both branches
            // pass the same set to HandleDocument.
            var connection = cntx.Environment.GetData<IConnection>(EnvironmentKeys.ConnectionEntity);
            var db = cntx.Environment.GetData<ITaxDalFacade>(EnvironmentKeys.DalFacade);
            var message = cntx.Environment.GetData<IMessage>(EnvironmentKeys.CurrentMessage);
            var signatureChecker = cntx.Environment.GetData<ISignatureChecker>(EnvironmentKeys.SignatureChecker);
            var varResources = cntx.Environment.GetData<IVariableResources>(EnvironmentKeys.VariableResources);
            var settings = cntx.Environment.GetData<ITaxSettingsService>(EnvironmentKeys.ApplicationSettings);
            var statisticRepository = cntx.Environment.GetData<ITaxReportingStatisticRepository>(EnvironmentKeys.ReportingStatistic);
            var transportFacade = cntx.Environment.GetData<ITransportLayerFacade>(EnvironmentKeys.TransportFacade);
            var procurationService = cntx.Environment.GetData<IProcurationService>(EnvironmentKeys.ProcurationService);
            
            // Fan-out happens only for a representative company and a message without a top
            // message; every other combination takes the single-connection path below.
            if (connection.Company.RepresentativeMode == RepresentativeModeEnum.Representative && message.TopMessage.IsNull())
            {
                // If the package sender has the Tax role, its ID is used as is. Otherwise the
                // incoming document found by the given search key has its original file name
                // parsed, and TargetTaxCode is formatted to four digits with leading zeros, so 77
                // becomes "0077".
                var senderTax = cntx.InputBuilder.PackageXml.Sender.Role == ParticipantRole.Tax
                                    ? cntx.InputBuilder.PackageXml.Sender.ID
                                    : Util.CreateTaxName(FindIncomingDocument(cntx.InputBuilder, "рассылка").OriginalFileName).
                                          TargetTaxCode.ToString("0000");

               // Routes are matched by exact string equality on TaxCode, so senderTax must have
               // the same format as the stored route codes.
               var conns = db.Repositories.ConnectionRepository
                            .Query(new ConnectionQueryParam { RepresentativeCompanyIdentifier = connection.Company.Identifier.ToString(), IsAvailable = true}) // берем все компании, которые представляются текущей
                            .Where(c => c.Routes.Any(r => r.TaxCode == senderTax)) // из них выбираем только компании, у которых есть маршруты в ту НО, которая послала рассылку
                            .ToList();
                // With no matching represented company, nothing is handled and the exception names
                // the sender tax code.
                if (!conns.Any())
                {
                    throw new Exception(string.Format("Не найдена ни одна компания с маршрутом в {0}", senderTax));
                }

                // Each connection gets its own HandleDocument call with the same context and
                // message; an exception for one stops the remaining ones, because the loop has no
                // try/catch.
                foreach (var conn in conns)
                {
                    HandleDocument(cntx, conn, db, message, signatureChecker, varResources, settings, statisticRepository, transportFacade, procurationService);
                }
            }
            else
            {
                HandleDocument(cntx, connection, db, message, signatureChecker, varResources, settings, statisticRepository, transportFacade, procurationService);
            }
        }

        /// <summary>
        /// Создание квитанции о приеме
        /// </summary>
        protected override void CreateConfirm(ActionContext cntx, IConnection connection, ITaxDalFacade db, IVariableResources varResources, ITaxSettingsService settings, ITransportLayerFacade transportFacade, IDocument document, IProcurationService procurationService)
        {
            // The helper receives the processed document and the connection it is handled for, and
            // Create produces the note.
            var instance = new AcceptGroupDistributionNoteHelper(db, connection, document, cntx, document ,varResources, settings, transportFacade, procurationService);

            instance.Create();
        }
    }
}
