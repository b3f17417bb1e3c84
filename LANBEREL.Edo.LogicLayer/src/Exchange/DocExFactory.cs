/*
 * Chooses and builds the exchange-package builder for a batch of documents. The first overload
 * classifies the batch by its first document's type, marks the package as outgoing and passes the
 * result to the second overload. For seller invoices and bills, the contractor service decides
 * whether that is an inner or an outer commercial invoice exchange. The second overload reads the
 * IsOutput flag and picks the Out or In builder class for the exchange type. It hands that builder
 * the DAL facade, plus the serialization service for letters, and gives it the connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Resources.Edo;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Exchange
{
    /// <summary>
    /// Фабрика создания генераторов обменных документов
    /// </summary>
    public class DocExFactory : IDocExFactory
    {
        private IEdoDalFacade _dalFacade;
        /// <summary>
        /// Passed only to letter builders, which need it to read the letter XML.
        /// </summary>
        private ISerializationService _serializationService;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Queried only for seller invoices and bills, to choose between the inner and outer
        /// commercial invoice exchanges.
        /// </summary>
        private readonly ICounterAgentWcfService _contractorsService;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="dalFacade">Фасад доступа к данным</param>
        /// <param name="serializationSvc">Сервис сериализации</param>
        public DocExFactory(IEdoDalFacade dalFacade, ISerializationService serializationSvc, IEventAggregator eventAggregator, ICounterAgentWcfService contractorsService)
        {
            _dalFacade = dalFacade;
            _serializationService = serializationSvc;
            _eventAggregator = eventAggregator;
            _contractorsService = contractorsService;
        }

        /// <summary>
        /// Direction is fixed to outgoing here, so this overload can only return Out builders or
        /// null.
        /// </summary>
        public IDocExCreator GetDocExchangeCreator(IEnumerable<IDocument> docs)
        {
            var createParams = new Dictionary<ExchangeCreateParam, object>();
            // The second overload refuses to build anything without this key, so it must be set
            // before delegating.
            createParams.Add(ExchangeCreateParam.IsOutput, true);

            //предполагаем, что у всех документов одинаковый тип, даже если не проверяем это
            if(docs.Any())
            {
                //ищем под какой обмен попадают документы
                IDocument doc = docs.First();

                // Stays Unknown for any type that no branch below matches; the second overload has
                // no case for Unknown, so such a batch gets null.
                DocumentExchangeType exType = DocumentExchangeType.Unknown;

                // исходящие и входящие счета-фактуры попадают под исходящие и входящие внешние обмены, а не обычные
                DocumentType docType = doc.Type;
                // This check runs before the letter and torg lists. An inner counterparty gives
                // CommercialInvoice, and any other gives OuterCommercialInvoice; for example, a
                // BillOnProduct to an outside contractor becomes OuterCommercialInvoice.
                if( DocumentHelper.IsSellerInvoice(docType) || docType == DocumentType.BillOnProduct || docType == DocumentType.BillOnEmployeeDefinition )
                    exType = _contractorsService.IsInnerContractor(doc.AssociateContractingParty) ? DocumentExchangeType.CommercialInvoice : DocumentExchangeType.OuterCommercialInvoice;
                else if( Repository.Constants.LetterDocTypes.Contains( docType ) )
                    exType = DocumentExchangeType.Letter;
                else if(docType == DocumentType.Invitation)
                    exType = DocumentExchangeType.Invitation;
                else if ( Repository.Constants.TorgDocumentsTypes.Contains( docType ) )
                    exType = DocumentExchangeType.OuterTorg;

                // The type and connection of the first document decide the package builder for
                // the whole batch.
                return GetDocExchangeCreator( exType, doc.Connection, createParams );
            }

            // Zero documents give no builder; callers must handle null.
            return null;
        }

        /// <summary>
        /// Получить генератор пакетов для исходящих или входящих документов
        /// </summary>
        /// <param name="exType">Тип создаемого обменного пакета</param>
        /// <param name="connection">Подключение основное для пакета</param>
        /// <param name="exchangeCreateParams">Параметры создания пакета</param>
        /// <returns></returns>
        public IDocExCreator GetDocExchangeCreator(DocumentExchangeType exType, IConnection connection, Dictionary<ExchangeCreateParam, object> exchangeCreateParams)
        {
            // Remains null for any exchange type without a case below, Unknown included.
            AbstractDocExCreator exCreator = null;
            // Without an IsOutput entry the direction is not known, so no builder is made.
            if (!exchangeCreateParams.ContainsKey(ExchangeCreateParam.IsOutput))
                return null;

            // Convert.ToBoolean accepts a boxed bool or a string such as "True" and reads a null
            // value as false, meaning incoming. A value it cannot convert throws instead of
            // returning null.
            bool isOutput = Convert.ToBoolean(exchangeCreateParams.GetValueWithKey(ExchangeCreateParam.IsOutput));
            // Each case pairs the Out and In builders of one exchange type; only the two letter
            // builders also receive the serialization service.
            switch (exType)
            {
                case DocumentExchangeType.CommercialInvoice:
                    if (isOutput)
                        exCreator = new OutCommercialInvoiceDocExCreator(_dalFacade);
                    else
                        exCreator = new InCommercialInvoiceDocExCreator(_dalFacade);
                    break;
                case DocumentExchangeType.Letter:
                    if (isOutput)
                        exCreator = new OutLetterDocExCreator(_dalFacade, _serializationService);
                    else
                        exCreator = new InLetterDocExCreator(_dalFacade, _serializationService);
                    break;
                case DocumentExchangeType.Invitation:
                    if (isOutput)
                        exCreator = new OutInvitationDocExCreator(_dalFacade);
                    else
                        exCreator = new InInvitationDocExCreator(_dalFacade);
                    break;

                //внешние пакеты
                case DocumentExchangeType.OuterCommercialInvoice:
                    if (isOutput)
                        exCreator = new OutOuterCommercialInvoiceDocExCreator(_dalFacade);
                    else
                        exCreator = new InOuterCommercialInvoiceDocExCreator(_dalFacade);
                    break;
                case DocumentExchangeType.OuterTorg:
                    if( isOutput )
                        exCreator = new OutOuterTorgDocExCreator( _dalFacade );
                    else
                        exCreator = new InOuterTorgDocExCreator( _dalFacade );
                    break;
            }

            // The connection is set only on a real builder, so an unsupported type returns null
            // and leaves the connection untouched.
            if (exCreator.IsNotNull())
                exCreator.SetConnection(connection);

            return exCreator;
        }
    }
}
