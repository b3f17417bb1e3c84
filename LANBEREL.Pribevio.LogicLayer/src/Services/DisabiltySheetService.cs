/*
 * Exchanges electronic sick-leave sheets with the ФСС web service and reads them from files. Each
 * request is built as a typed entity, serialized with XmlSerializer and placed into an envelope
 * from the SOAP factory. It is then signed with the company's CEO certificate and handed to
 * SendRequest, which encrypts it for the server certificate, posts it, turns SOAP faults into
 * readable errors and decrypts the reply before returning its Body. Content in the old 1.00
 * format, whether stored on a sheet or read from a file as ROW elements, is converted to the 2.00
 * ResponseRow shape by ConvertDisabiltySheetContent. When the service reports a failed send, the
 * sheet's state and error text are saved through a unit-of-work scope.
 */
using GostCryptography.Services;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Utility.SOAP;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DocumentObjectMode.ELN;
using LANBEREL.Pribevio.DocumentObjectMode.ELN_2_00;
using LANBEREL.Pribevio.LogicLayer.Properties;
using LANBEREL.Pribevio.LogicLayer.Update;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Streams;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace LANBEREL.Pribevio.LogicLayer.Services
{
    /// <summary>
    /// Сервис работы с больничными листами
    /// </summary>
    public sealed class DisabiltySheetService : IDisabiltySheetService
    {
        /// <summary>
        /// Signs, encrypts and decrypts the SOAP documents; SignSoap, CryptSoap and DecryptSoap
        /// each return a new document that replaces the current one in the callers.
        /// </summary>
        private readonly IGostCryptoService _gostCryptoService;
        private readonly ISOAPWebRequestService _soapRequestService;
        /// <summary>
        /// Supplies the empty envelope that each request body is imported into; both public
        /// exchange methods start from a fresh CreateSoap result.
        /// </summary>
        private readonly ISOAPFactory _soapFactory;
        /// <summary>
        /// Read only in SendRequest, for the thumbprint of the server certificate that requests are
        /// encrypted for.
        /// </summary>
        private readonly IPribevioSettingsService _settings;
        private readonly ILoggerFacade _logger;
        private readonly ICryptStrategyFactory _cryptStrategyFactory;
        /// <summary>
        /// Used in SendRequest to get a client that refreshes the ELN certificate before every
        /// exchange.
        /// </summary>
        private readonly IUpdateClientFactory _updatePribevioClientFactory;
        /// <summary>
        /// Its CertLocator finds the server certificate by thumbprint in the address book store.
        /// </summary>
        private readonly ICryptoService _cryptoService;
        /// <summary>
        /// Together with _uowService, used only when a send fails, to save the sheet's new state
        /// and error text.
        /// </summary>
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioUoWService _uowService;
        private readonly IFileService _fileService;
        /// <summary>
        /// Provides the product name and version written into the rowset header of a send request.
        /// </summary>
        private readonly IVariableResources _variableResources;

        /// <summary>
        /// Конструктор сервиса работы с больничными листами
        /// </summary>
        /// <param name="gostCryptoService"></param>
        /// <param name="soapRequestService"></param>
        /// <param name="soapFactory"></param>
        /// <param name="settings"></param>
        /// <param name="logger"></param>
        /// <param name="cryptStrategyFactory"></param>
        /// <param name="updatePribevioClientFactory"></param>
        /// <param name="cryptoService"></param>
        /// <param name="dalFacade"></param>
        /// <param name="uowService"></param>
        /// <param name="fileService"></param>
        /// <param name="variableResources"></param>
        public DisabiltySheetService(IGostCryptoService gostCryptoService,
            ISOAPWebRequestService soapRequestService,
            ISOAPFactory soapFactory,
            IPribevioSettingsService settings,
            ILoggerFacade logger,
            ICryptStrategyFactory cryptStrategyFactory,
            IUpdateClientFactory updatePribevioClientFactory,
            ICryptoService cryptoService,
            IPribevioDalFacade dalFacade,
            IPribevioUoWService uowService,
            IFileService fileService,
            IVariableResources variableResources)
        {
            // Stores each dependency exactly as given; nothing is validated here.
            _gostCryptoService = gostCryptoService;
            _soapFactory = soapFactory;
            _soapRequestService = soapRequestService;
            _settings = settings;
            _logger = logger;
            _cryptStrategyFactory = cryptStrategyFactory;
            _updatePribevioClientFactory = updatePribevioClientFactory;
            _cryptoService = cryptoService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _fileService = fileService;
            _variableResources = variableResources;
        }

        /// <summary>
        /// Получение больничного листа из ФСС по номеру
        /// </summary>
        /// <param name="elnNumber">Номер ЛН</param>
        /// <param name="snils">СНИЛС застрахованного</param>
        /// <param name="connection">Регистрация страхователя</param>
        /// <param name="progress">Прогресс-бар, в который пишутся подробности выполнения задачи</param>
        /// <returns>Содержимое полученного ЛН</returns>
        /// <exception cref="Exception"></exception>
        public ResponseRow GetDisabiltySheetFromPribevio(string elnNumber, string snils, IConnection connection, IProgressReport progress)
        {
            // Fails before any XML is built when the company has no CEO certificate, since that
            // certificate both signs the request and decrypts the reply.
            if (connection.Company.CeoCertificate == null)
                throw new Exception("Не задан сертификат");

            //<?xml version="1.0" encoding="UTF-8" standalone="yes"?>
            //<S:Envelope xmlns:S="http://schemas.xmlsoap.org/soap/envelope/">
            //  <S:Body Id="REGNO_9999999999">
            //      <ns2:getPrivateLNDataRequest xmlns:ns2="http://www.pribevio.ru/integration/types/eln/ins/v01">
            //		    <pRegNum>9999999999</pRegNum>
            //		    <lnCode>9999999999</lnCode>
            //		    <snils>99999999999</snils>
            //	    </ns2:getPrivateLNDataRequest >
            //  </S:Body>
            //</S:Envelope >
            GetPrivateLNDataRequest requestXmlBodyEntity = new GetPrivateLNDataRequest
            {
                lnCode = elnNumber,
                regNum = connection.RegNumber,
                snils = snils.Replace("-", "").Replace(" ", "")
            };

            // The request entity goes through a temporary stream so that it becomes an XmlDocument
            // whose root can be imported into the envelope.
            XmlDocument xmlRequestBody;
            using (Stream tempStream = StreamLocator.GetTempStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(GetPrivateLNDataRequest));
                serializer.Serialize(tempStream, requestXmlBodyEntity);
                // Rewinds the stream after writing; without this, Load would start at the end of
                // the serialized data and find no document.
                tempStream.Position = 0;
                // PreserveWhitespace keeps the whitespace nodes the serializer wrote, so the
                // imported body is carried into the signed envelope as serialized.
                xmlRequestBody = new XmlDocument { PreserveWhitespace = true };
                xmlRequestBody.Load(tempStream);
            }

            XmlDocument soapRequest = _soapFactory.CreateSoap();

            // Takes the first Body element in the SOAP 1.1 envelope namespace from the factory's
            // envelope.
            XmlNode body = soapRequest.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0];
            // The Id attribute is in the WS-Security utility namespace; its value is the reference
            // SignSoap signs below, e.g. RegNumber 1234567890 gives REGNO_1234567890.
            var idAttr = soapRequest.CreateAttribute("Id", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
            idAttr.Value = string.Format("REGNO_{0}", connection.RegNumber);
            body.Attributes.Append(idAttr);

            // ImportNode with deep copy is needed because the body root belongs to another
            // document; appending it directly would throw.
            body.AppendChild(soapRequest.ImportNode(xmlRequestBody.DocumentElement, true));

            progress.ReportProgress("Подписание запроса...");
            // Logs the registration number and certificate thumbprint at debug level before
            // signing, so a signing failure can be traced to the certificate used.
            _logger.Log($"_gostCryptoService.SignSoap: RegNumber={connection.RegNumber}, Cert={connection.Company.CeoCertificate?.Thumbprint}", Category.Debug, Priority.Low);
            // A single signer acting as insurer signs the element whose Id matches idAttr.Value,
            // which is the whole Body here.
            soapRequest = _gostCryptoService.SignSoap(soapRequest,
                new[]
                {
                    new SignerInfo
                    {
                        Certificate = connection.Company.CeoCertificate ?? throw new Exception($"У компании {connection.Company.TitleWithComment} не выбран сертификат"),
                        Identifier = $"http://eln.pribevio.ru/actor/insurer/{connection.RegNumber}"
                    }
                },
                idAttr.Value);

            // The same CEO certificate that signed the request is given to SendRequest for
            // decrypting the reply; the SOAP action selects the getPrivateLNData operation.
            XmlNode responseBody = SendRequest(soapRequest, connection.Company.CeoCertificate, "http://www.pribevio.ru/integration/ws/eln/ins/getPrivateLNData/v01", progress);

            GetPrivateLNDataResponse responseBodyEntity;
            // The Body's InnerXml is the response element itself, so it deserializes straight into
            // GetPrivateLNDataResponse.
            using (StringReader reader = new StringReader(responseBody.InnerXml))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(GetPrivateLNDataResponse));
                responseBodyEntity = (GetPrivateLNDataResponse)serializer.Deserialize(reader);
            }

            // ThrowNotCorrectResponseException always throws, so the dereferences below are
            // reached only when each checked part is present.
            if (responseBodyEntity.fileOperationsLnUserGetPrivateLNDataOut == null)
                ThrowNotCorrectResponseException(responseBody);

            // Status 0 means the service refused the request; its mess text is passed to the user
            // in the exception.
            if (responseBodyEntity.fileOperationsLnUserGetPrivateLNDataOut.status == 0)
                throw new Exception($"Ошибка получения ЭЛН: {responseBodyEntity.fileOperationsLnUserGetPrivateLNDataOut.mess}");

            // A successful status can still come with no data or rowset; that is treated as a
            // malformed reply and logged with the full body.
            if (responseBodyEntity.fileOperationsLnUserGetPrivateLNDataOut.data?.outRowset == null)
                ThrowNotCorrectResponseException(responseBody);

            return responseBodyEntity.fileOperationsLnUserGetPrivateLNDataOut.data.outRowset.responseRow;
        }

        /// <summary>
        /// Отправка больничных листов в ФСС
        /// </summary>
        /// <param name="disabiltySheetsToSend">Больничные листы для отправки</param>
        /// <param name="progress">Прогресс-бар, в который пишутся подробности выполнения задачи</param>
        /// <returns>Информация об отправке каждого ЛН из созданного массива ЭЛН</returns>
        /// <exception cref="Exception"></exception>
        public IEnumerable<InfoInfoRow> SendDisabiltySheetsToPribevio(IEnumerable<IDisabiltySheet> disabiltySheetsToSend, IProgressReport progress)
        {
            // The first sheet's connection supplies the registration number, rowset author,
            // contact data and decrypting certificate for the whole batch, so all sheets are
            // expected to share one insurer.
            IConnection connection = disabiltySheetsToSend.FirstOrDefault().Connection;
            if (connection.Company.CeoCertificate == null)
                throw new Exception("Не задан сертификат");

            // Unlike the single-sheet request, this Body gets no Id attribute; each row is signed
            // separately by its own ELN_ Id instead.
            XmlDocument soapRequest = _soapFactory.CreateSoap();

            //<?xml version="1.0" encoding="UTF-8" standalone="yes"?>
            //<S:Envelope xmlns:S="http://schemas.xmlsoap.org/soap/envelope/">
            //   <S:Body Id="REGNO_9999999999">
            //      <ns2:prParseReestrFileRequest xmlns:ns2="http://www.pribevio.ru/integration/types/eln/ins/v01">
            //         <pRegNum>9999999999</pRegNum>
            //         <pXmlFile xmlns:ns3="http://www.pribevio.ru/integration/types/eln/ins/v01">
            //            <rowset>
            //               <version xsi:nil="true"/>
            //               <software xsi:nil="true"/>
            //               <version_software xsi:nil="true"/>
            //               <author xsi:nil="true"/>
            //               <email xsi:nil="true"/>
            //               <phone xsi:nil="true"/>
            //               <row Id="ELN_999999999999">
            //                  <approve1 xsi:nil="true"/>
            //                  <approve2 xsi:nil="true"/>
            //                  <baseAvgDailySal xsi:nil="true"/>
            //                  <baseAvgSal xsi:nil="true"/>
            //                  <calcCondition1 xsi:nil="true"/>
            //                  <calcCondition2 xsi:nil="true"/>
            //                  <calcCondition3 xsi:nil="true"/>
            //                  <calcCondition4 xsi:nil="true"/>
            //                  <correctionNote xsi:nil="true"/>
            //                  <correctionReason xsi:nil="true"/>
            //                  <dt1Ln xsi:type="xsd:date">2023-03-22</dt1Ln>
            //                  <dt2Ln xsi:type="xsd:date">2023-03-22</dt2Ln>
            //                  <employer xsi:nil="true"/>
            //                  <emplFlag xsi:nil="true"/>
            //                  <emplParentNo xsi:nil="true"/>
            //                  <emplPayment xsi:nil="true"/>
            //                  <emplRegNo xsi:nil="true"/>
            //                  <emplRegNo2 xsi:nil="true"/>
            //                  <form1Dt xsi:nil="true"/>
            //                  <pribevioPayment xsi:nil="true"/>
            //                  <innPerson xsi:nil="true"/>
            //                  <insurMm xsi:nil="true"/>
            //                  <insurYy xsi:nil="true"/>
            //                  <lnCode xsi:nil="true"/>
            //                  <notInsurMm xsi:nil="true"/>
            //                  <notInsurYy xsi:nil="true"/>
            //                  <payment xsi:nil="true"/>
            //                  <returnDateEmpl xsi:nil="true"/>
            //                  <snils xsi:nil="true"/>
            //               </row>
            //            </rowset>
            //         </pXmlFile>
            //      </ns2:prParseReestrFileRequest>
            //   </S:Body>
            //</S:Envelope>
            PrParseReestrFileRequest requestXmlBodyEntity = new PrParseReestrFileRequest
            {
                request = new PrParseReestrFileType
                {
                    regNum = connection.RegNumber,
                    pXmlFile = new RowsetWrapper
                    {
                        rowset = new Rowset
                        {
                            version = "2.0",
                            software = _variableResources.ProductName,
                            version_software = _variableResources.ProductVersion,
                            author = TORDALOR.Crypto.Helper.GetFioFromNameComponent(connection.Company.CeoCertificate.Subject),
                            email = connection.Email,
                            phone = connection.Company.PhoneNumber.EmptyIfNull(),
                            row = new RowsetRow[disabiltySheetsToSend.Count()]
                        }
                    }
                }
            };

            // j is the slot in the row array, which was sized to the number of sheets, so each
            // sheet fills exactly one row in enumeration order.
            int j = 0;
            foreach (IDisabiltySheet disabiltySheetForSend in disabiltySheetsToSend)
            {
                // Only Draft, Saved, SendError and RequestCorrection sheets may be sent; any other
                // state aborts the whole batch before anything is signed or sent.
                if (disabiltySheetForSend.State != DisabiltySheetState.Draft &&
                    disabiltySheetForSend.State != DisabiltySheetState.Saved &&
                    disabiltySheetForSend.State != DisabiltySheetState.SendError &&
                    disabiltySheetForSend.State != DisabiltySheetState.RequestCorrection)
                    throw new Exception("Отправка ЭЛН с данным статусом недоступна");

                // Reported once per sheet while its row is being prepared.
                progress.ReportProgress($"Подготовка ЭЛН {disabiltySheetForSend.Number} к отправке в ФСС...");

                // Rewinds the stored content so deserialization reads from its start even if the
                // stream was read earlier.
                disabiltySheetForSend.Content.Position = 0;

                //В системе в двух разных форматах есть контент ЛН - старый (1.00) и новый (2.00). Преобразовываем старый формат к новому
                ResponseRow newDisabiltySheetContent;
                // Only the exact string 1.00 selects the old ROW format; any other version is read
                // as a 2.00 ResponseRow.
                if (disabiltySheetForSend.Version == "1.00")
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ROW));
                    ROW oldDisabiltySheetContent = (ROW)serializer.Deserialize(disabiltySheetForSend.Content);
                    newDisabiltySheetContent = ConvertDisabiltySheetContent(oldDisabiltySheetContent);
                }
                else
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ResponseRow));
                    newDisabiltySheetContent = (ResponseRow)serializer.Deserialize(disabiltySheetForSend.Content);
                }

                // This Id must equal the reference passed to SignSoap below; for sheet number
                // 900000000001 both are ELN_900000000001.
                string lnId = $"ELN_{disabiltySheetForSend.Number}";

                //Заполняем xml-ку запроса данными по ЛН
                requestXmlBodyEntity.request.pXmlFile.rowset.row[j] = new RowsetRow
                {
                    approve1 = newDisabiltySheetContent.approve1,
                    approve2 = newDisabiltySheetContent.approve2,
                    baseAvgDailySal = newDisabiltySheetContent.baseAvgDailySal,
                    baseAvgDailySalSpecified = newDisabiltySheetContent.baseAvgDailySalSpecified,
                    baseAvgSal = newDisabiltySheetContent.baseAvgSal,
                    baseAvgSalSpecified = newDisabiltySheetContent.baseAvgSalSpecified,
                    calcCondition1 = newDisabiltySheetContent.calcCondition1,
                    calcCondition2 = newDisabiltySheetContent.calcCondition2,
                    calcCondition3 = newDisabiltySheetContent.calcCondition3,
                    calcCondition4 = newDisabiltySheetContent.calcCondition4,
                    correctionNote = newDisabiltySheetContent.correctionNote,
                    correctionReason = newDisabiltySheetContent.correctionReason,
                    dt1Ln = newDisabiltySheetContent.dt1LnSpecified ? newDisabiltySheetContent.dt1Ln : (DateTime?)null,
                    dt2Ln = newDisabiltySheetContent.dt2LnSpecified ? newDisabiltySheetContent.dt2Ln : (DateTime?)null,
                    employer = newDisabiltySheetContent.employer,
                    emplFlag = newDisabiltySheetContent.emplFlag,
                    emplParentNo = newDisabiltySheetContent.emplParentNo,
                    emplPayment = newDisabiltySheetContent.emplPayment,
                    emplPaymentSpecified = newDisabiltySheetContent.emplPaymentSpecified,
                    emplRegNo = newDisabiltySheetContent.emplRegNo,
                    emplRegNo2 = newDisabiltySheetContent.emplRegNo2,
                    form1Dt = newDisabiltySheetContent.form1DtSpecified ? newDisabiltySheetContent.form1Dt : (DateTime?)null,
                    pribevioPayment = newDisabiltySheetContent.pribevioPayment,
                    pribevioPaymentSpecified = newDisabiltySheetContent.pribevioPaymentSpecified,
                    Id = lnId,
                    innPerson = newDisabiltySheetContent.innPerson,
                    insurMm = newDisabiltySheetContent.insurMmSpecified ? newDisabiltySheetContent.insurMm : (int?)null,
                    insurYy = newDisabiltySheetContent.insurYySpecified ? newDisabiltySheetContent.insurYy : (int?)null,
                    lnCode = newDisabiltySheetContent.lnCode,
                    notInsurMm = newDisabiltySheetContent.notInsurMmSpecified ? newDisabiltySheetContent.notInsurMm : (int?)null,
                    notInsurYy = newDisabiltySheetContent.notInsurYySpecified ? newDisabiltySheetContent.notInsurYy : (int?)null,
                    payment = newDisabiltySheetContent.payment,
                    paymentSpecified = newDisabiltySheetContent.paymentSpecified,
                    returnDateEmpl = newDisabiltySheetContent.returnDateEmplSpecified ? newDisabiltySheetContent.returnDateEmpl : (DateTime?)null,
                    snils = newDisabiltySheetContent.snils
                };

                // Advances to the next row slot; it ends equal to the sheet count, which fills the
                // array exactly.
                j++;

                progress.ReportProgress($"Подписание ЭЛН...");
            }

            //Сериализуем xml-ку запроса
            XmlDocument xmlRequestBody;
            using (Stream tempStream = StreamLocator.GetTempStream())
            {
                // The whole batch is serialized at once after every row is filled, so a failure on
                // any sheet above leaves nothing sent.
                XmlSerializer serializer = new XmlSerializer(typeof(PrParseReestrFileRequest));
                serializer.Serialize(tempStream, requestXmlBodyEntity);
                // Rewinds before Load for the same reason as in the single-sheet request.
                tempStream.Position = 0;
                xmlRequestBody = new XmlDocument { PreserveWhitespace = true };
                xmlRequestBody.Load(tempStream);
            }

            //Помещаем xml-ку запроса в конверт Envelop
            XmlNode body = soapRequest.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0];
            // Deep import moves the full rowset into the envelope; signing must come after this,
            // because the signatures refer to row elements inside this document.
            body.AppendChild(soapRequest.ImportNode(xmlRequestBody.DocumentElement, true));

            //Подписываем запрос
            foreach (IDisabiltySheet disabiltySheetForSend in disabiltySheetsToSend)
            {
                // Each sheet's own connection is checked again here, as each row is signed with
                // its own company's certificate.
                if (disabiltySheetForSend.Connection.Company.CeoCertificate == null)
                    throw new Exception($"У компании {disabiltySheetForSend.Connection.Company.TitleWithComment} не выбран сертификат");

                // Each call adds three signatures (insurer, chief, accountant) over the row with
                // that sheet's ELN_ Id, all made with the same CEO certificate; the result feeds
                // the next call, so signatures from all sheets accumulate in one document.
                soapRequest = _gostCryptoService.SignSoap(soapRequest,
                    new[]
                    {
                        new SignerInfo
                        {
                            Certificate = disabiltySheetForSend.Connection.Company.CeoCertificate,
                            Identifier = $"http://eln.pribevio.ru/actor/insurer/{disabiltySheetForSend.Connection.RegNumber}/{disabiltySheetForSend.Number}"
                        },
                        new SignerInfo
                        {
                            Certificate = disabiltySheetForSend.Connection.Company.CeoCertificate,
                            Identifier = $"http://eln.pribevio.ru/actor/chief/{disabiltySheetForSend.Connection.RegNumber}/{disabiltySheetForSend.Number}"
                        },
                        new SignerInfo
                        {
                            Certificate = disabiltySheetForSend.Connection.Company.CeoCertificate,
                            Identifier = $"http://eln.pribevio.ru/actor/accountant/{disabiltySheetForSend.Connection.RegNumber}/{disabiltySheetForSend.Number}"
                        }
                    },
                    string.Format("ELN_{0}", disabiltySheetForSend.Number));
            }

            // Decryption uses the first sheet's company certificate, the same connection that set
            // the registration number.
            XmlNode responseBody = SendRequest(soapRequest, connection.Company.CeoCertificate, "http://www.pribevio.ru/integration/ws/eln/ins/prParseReestrFile/v01", progress);

            /*<ns2:prParseReestrFileResponse xmlns:ns4="http://cxf.apache.org/bindings/xformat" xmlns:ns5="http://www.pribevio.ru/integration/types/eln/ins/v01" xmlns:ns2="http://schemas.xmlsoap.org/ws/2004/08/addressing" xmlns:ns3="http://www.cryptopro.ru/csp/service/roaming">
             *  <wsResult>
             *      <info>
             *          <regNum>9999999999</regNum>
             *          <state>1</state>
             *      </info>
             *      <infoRowset>
             *          <lnCode>999999999999</lnCode>
             *          <state>2</state>
             *          <color xsi:nil="true" />
             *          <errors>
             *              <errCode>20</errCode>
             *              <entityType>0</entityType>
             *              <errMessCode xsi:nil="true" />
             *              <errMess>Санкционированный обмен с ФСС РФ возможен только при регистрации СНИЛС в Едином плательщике</errMess>
             *              <errLevel xsi:nil="true" />
             *              <errRule xsi:nil="true" />
             *              <errRuleType xsi:nil="true" />
             *              <errAttrib xsi:nil="true" />
             *          </errors>
             *          <form1No xsi:nil="true" />
             *          <form1Flag xsi:nil="true" />
             *          <type xsi:nil="true" />
             *          <fileName xsi:nil="true" />
             *          <realData xsi:nil="true" />
             *          <actionTime xsi:nil="true" />
             *          <ipAddress xsi:nil="true" />
             *          <cabinetTitle xsi:nil="true" />
             *      </infoRowset>
             *  </wsResult>
             * </ns2:prParseReestrFileResponse>
             */
            PrParseReestrFileResponse responseBodyEntity;
            using (StringReader reader = new StringReader(responseBody.InnerXml))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(PrParseReestrFileResponse));
                // The reply body deserializes into PrParseReestrFileResponse, with one infoRowset
                // entry per reported sheet.
                responseBodyEntity = (PrParseReestrFileResponse)serializer.Deserialize(reader);
            }

            // A reply without an infoRowset is treated as malformed; it is logged and thrown.
            if (responseBodyEntity.wsResult?.info?.infoRowset == null)
                ThrowNotCorrectResponseException(responseBody);

            // Materialized once so the same entries are both checked and returned; an empty rowset
            // is also treated as malformed.
            var sendInfos = responseBodyEntity.wsResult.info.infoRowset.ToArray();
            if (!sendInfos.Any())
                ThrowNotCorrectResponseException(responseBody);

            foreach (InfoInfoRow sendInfo in sendInfos)
            {
                // Only entries that carry errors are processed; entries without errors pass
                // through to the result untouched.
                if (sendInfo.errors.IsNotNull())
                {
                    // Null items are dropped; an errors list holding no real error is treated as a
                    // malformed reply rather than a success.
                    var errors = sendInfo.errors.Where(e => e != null).ToArray();
                    if (!errors.Any())
                        ThrowNotCorrectResponseException(responseBody);

                    //Если отправка не удалась, обрабатываем ошибку
                    if (responseBodyEntity.wsResult.status == 0)
                    {
                        // Matches the reported lnCode against the sheet Number; First throws if
                        // the service names a number that was not in the batch.
                        var disabiltySheet = disabiltySheetsToSend.Where(e => e.Number == sendInfo.lnCode).First();
                        using (IUnitOfWorkScope readWriteScope = _uowService.GetReadWriteScope(false))
                        {
                            // A Draft sheet becomes SendError; a sheet in any other allowed state
                            // (Saved, SendError or RequestCorrection) becomes RequestCorrection.
                            if (disabiltySheet.State == DisabiltySheetState.Draft)
                                disabiltySheet.State = DisabiltySheetState.SendError;
                            else
                                disabiltySheet.State = DisabiltySheetState.RequestCorrection;

                            // Each error becomes "code: message" on its own line; errors (20, A)
                            // and (31, B) give "20: A" and "31: B" on two lines.
                            disabiltySheet.ErrorText = string.Join(Environment.NewLine,
                                errors.Select(e => string.Format("{0}: {1}", e.errCode, e.errMess)).ToArray());

                            // Save runs inside the read-write scope, and Commit follows, so state
                            // and error text are stored together.
                            _dalFacade.Repositories.DisabiltySheetRepository.Save(disabiltySheet);

                            readWriteScope.Commit();
                        }
                        // Reported after the scope closes, once per failed sheet, using the text
                        // just stored.
                        progress.ReportError($"Ошибка отправки ЭЛН: {disabiltySheet.ErrorText}");

                    }
                }
            }

            // Returns every entry from the service, successful and failed, so the caller sees the
            // per-sheet outcome.
            return sendInfos;
        }

        /// <summary>
        /// Преобразование больничного листа из старого формата 1.х в новый формат 2.х
        /// </summary>
        /// <param name="oldEln">Преобразуемый больничый лист формата версии 1.х</param>
        /// <returns>Преобразованный информацией больничный лист формата версии 2.х</returns>
        public ResponseRow ConvertDisabiltySheetContent(ROW oldEln)
        {
            // Fields that exist in both formats with compatible types are copied directly; flags
            // stored as numbers become booleans, where only 1 means true.
            ResponseRow newEln = new ResponseRow
            {
                approve1 = oldEln.APPROVE1,
                approve2 = oldEln.APPROVE2,
                baseAvgDailySal = oldEln.BASE_AVG_DAILY_SAL,
                baseAvgDailySalSpecified = oldEln.BASE_AVG_DAILY_SALSpecified,
                baseAvgSal = oldEln.BASE_AVG_SAL,
                baseAvgSalSpecified = oldEln.BASE_AVG_SALSpecified,
                birthday = oldEln.BIRTHDAY,
                calcCondition1 = oldEln.CALC_CONDITION1,
                calcCondition2 = oldEln.CALC_CONDITION2,
                calcCondition3 = oldEln.CALC_CONDITION3,
                calcCondition4 = oldEln.CALC_CONDITION4,
                correctionNote = oldEln.CORRECTION_NOTE,
                correctionReason = oldEln.CORRECTION_REASON,
                duplicateFlag = oldEln.DUPLICATE_FLAG == 1 ? true : false,
                employer = oldEln.EMPLOYER,
                emplParentNo = oldEln.EMPL_PARENT_NO,
                emplPayment = oldEln.EMPL_PAYMENT,
                emplPaymentSpecified = oldEln.EMPL_PAYMENTSpecified,
                emplRegNo = oldEln.EMPL_REG_NO,
                emplRegNo2 = oldEln.EMPL_REG_NO2,
                pribevioPayment = oldEln.PRIBEVIO_PAYMENT,
                pribevioPaymentSpecified = oldEln.PRIBEVIO_PAYMENTSpecified,
                gender = oldEln.GENDER,
                innPerson = oldEln.INN_PERSON,
                lnCode = oldEln.LN_CODE,
                lnDate = oldEln.LN_DATE,
                lnState = oldEln.LN_STATE,
                lpuAddress = oldEln.LPU_ADDRESS,
                lpuName = oldEln.LPU_NAME,
                lpuOgrn = oldEln.LPU_OGRN,
                name = oldEln.NAME,
                patronymic = oldEln.PATRONIMIC,
                payment = oldEln.PAYMENT,
                paymentSpecified = oldEln.PAYMENTSpecified,
                prevLnCode = oldEln.PREV_LN_CODE,
                primaryFlag = oldEln.PRIMARY_FLAG == 1 ? true : false,
                reason1 = oldEln.REASON1,
                reason2 = oldEln.REASON2,
                reason3 = oldEln.REASON3,
                snils = oldEln.SNILS,
                surname = oldEln.SURNAME,
                voucherNo = oldEln.VOUCHER_NO,
                voucherOgrn = oldEln.VOUCHER_OGRN
            };

            // Collects up to two caretaker entries built from the SERV1 and SERV2 fields below.
            var servDatas = new List<ResponseRowServFullData>();

            // Each optional date or number follows one pattern: when the old value is present it
            // is copied and its Specified flag set; when absent the flag stays false, so
            // XmlSerializer leaves the field out.
            if (oldEln.DATE1 != null)
            {
                newEln.date1 = oldEln.DATE1 != null ? (DateTime)oldEln.DATE1 : DateTime.Now;
                newEln.date1Specified = true;
            }

            if (oldEln.DATE2 != null)
            {
                newEln.date2 = oldEln.DATE2 != null ? (DateTime)oldEln.DATE2 : DateTime.Now;
                newEln.date2Specified = true;
            }

            if (oldEln.DT1_LN != null)
            {
                newEln.dt1Ln = oldEln.DT1_LN != null ? (DateTime)oldEln.DT1_LN : DateTime.Now;
                newEln.dt1LnSpecified = true;
            }

            if (oldEln.DT2_LN != null)
            {
                newEln.dt2Ln = oldEln.DT2_LN != null ? (DateTime)oldEln.DT2_LN : DateTime.Now;
                newEln.dt2LnSpecified = true;
            }

            // Unlike the other optional fields, emplFlag is always marked specified: a missing old
            // value becomes false rather than being omitted.
            if (oldEln.EMPL_FLAG != null)
            {
                newEln.emplFlag = oldEln.EMPL_FLAG == 1 ? true : false;
                newEln.emplFlagSpecified = true;
            }
            else
            {
                newEln.emplFlag = false;
                newEln.emplFlagSpecified = true;
            }

            if (oldEln.FORM1_DT != null)
            {
                newEln.form1Dt = oldEln.FORM1_DT != null ? (DateTime)oldEln.FORM1_DT : DateTime.Now;
                newEln.form1DtSpecified = true;
            }

            if (oldEln.HOSPITAL_DT1 != null)
            {
                newEln.hospitalDt1 = oldEln.HOSPITAL_DT1 != null ? (DateTime)oldEln.HOSPITAL_DT1 : DateTime.Now;
                newEln.hospitalDt1Specified = true;
            }

            if (oldEln.HOSPITAL_DT2 != null)
            {
                newEln.hospitalDt2 = oldEln.HOSPITAL_DT2 != null ? (DateTime)oldEln.HOSPITAL_DT2 : DateTime.Now;
                newEln.hospitalDt2Specified = true;
            }

            if (oldEln.INSUR_MM != null)
            {
                newEln.insurMm = oldEln.INSUR_MM != null ? (int)oldEln.INSUR_MM : 0;
                newEln.insurMmSpecified = true;
            }

            if (oldEln.INSUR_YY != null)
            {
                newEln.insurYy = oldEln.INSUR_YY != null ? (int)oldEln.INSUR_YY : 0;
                newEln.insurYySpecified = true;
            }

            if (oldEln.MSE_DT1 != null)
            {
                newEln.mseDt1 = oldEln.MSE_DT1 != null ? (DateTime)oldEln.MSE_DT1 : DateTime.Now;
                newEln.mseDt1Specified = true;
            }

            if (oldEln.MSE_DT2 != null)
            {
                newEln.mseDt2 = oldEln.MSE_DT2 != null ? (DateTime)oldEln.MSE_DT2 : DateTime.Now;
                newEln.mseDt2Specified = true;
            }

            if (oldEln.MSE_DT3 != null)
            {
                newEln.mseDt3 = oldEln.MSE_DT3 != null ? (DateTime)oldEln.MSE_DT3 : DateTime.Now;
                newEln.mseDt3Specified = true;
            }

            if (oldEln.MSE_INVALID_GROUP != null)
            {
                newEln.mseInvalidGroup = oldEln.MSE_INVALID_GROUP != null ? (int)oldEln.MSE_INVALID_GROUP : 0;
                newEln.mseInvalidGroupSpecified = true;
            }

            if (oldEln.NOT_INSUR_MM != null)
            {
                newEln.notInsurMm = oldEln.NOT_INSUR_MM != null ? (int)oldEln.NOT_INSUR_MM : 0;
                newEln.notInsurMmSpecified = true;
            }

            if (oldEln.NOT_INSUR_YY != null)
            {
                newEln.notInsurYy = oldEln.NOT_INSUR_YY != null ? (int)oldEln.NOT_INSUR_YY : 0;
                newEln.notInsurYySpecified = true;
            }

            // PREGN12W_FLAG is specified only when present; a value of 1 gives true and any other
            // value false.
            if (oldEln.PREGN12W_FLAG != null)
            {
                newEln.pregn12wFlag = oldEln.PREGN12W_FLAG == 1 ? true : false;
                newEln.pregn12wFlagSpecified = true;
            }

            if (oldEln.RETURN_DATE_EMPL != null)
            {
                newEln.returnDateEmpl = oldEln.RETURN_DATE_EMPL != null ? (DateTime)oldEln.RETURN_DATE_EMPL : DateTime.Now;
                newEln.returnDateEmplSpecified = true;
            }

            // A caretaker entry is created only when its age is present; a name or relation code
            // without an age is not carried over.
            if (oldEln.SERV1_AGE != null)
            {
                ResponseRowServFullData newServFullData1 = new ResponseRowServFullData();
                newServFullData1.servRelationCode = oldEln.SERV1_RELATION_CODE;
                if (oldEln.SERV1_AGE != null)
                {
                    newServFullData1.servAge = oldEln.SERV1_AGE != null ? (int)oldEln.SERV1_AGE : 0;
                    newServFullData1.servAgeSpecified = true;
                }
                if (oldEln.SERV1_MM != null)
                {
                    newServFullData1.servMm = oldEln.SERV1_MM != null ? (int)oldEln.SERV1_MM : 0;
                    newServFullData1.servMmSpecified = true;
                }
                // FioEntity parses the single full-name string, and its Имя, Фамилия and Отчество
                // parts fill name, surname and patronymic.
                FioEntity serv1FIO = new FioEntity(oldEln.SERV1_FIO);
                newServFullData1.name = serv1FIO.Имя;
                newServFullData1.surname = serv1FIO.Фамилия;
                newServFullData1.patronymic = serv1FIO.Отчество;
                servDatas.Add(newServFullData1);
            }

            if (oldEln.SERV2_AGE != null)
            {
                ResponseRowServFullData newServFullData2 = new ResponseRowServFullData();
                newServFullData2.servRelationCode = oldEln.SERV2_RELATION_CODE;
                if (oldEln.SERV2_AGE != null)
                {
                    newServFullData2.servAge = oldEln.SERV2_AGE != null ? (int)oldEln.SERV2_AGE : 0;
                    newServFullData2.servAgeSpecified = true;
                }
                if (oldEln.SERV2_MM != null)
                {
                    newServFullData2.servMm = oldEln.SERV2_MM != null ? (int)oldEln.SERV2_MM : 0;
                    newServFullData2.servMmSpecified = true;
                }
                FioEntity serv2FIO = new FioEntity(oldEln.SERV2_FIO);
                newServFullData2.name = serv2FIO.Имя;
                newServFullData2.surname = serv2FIO.Фамилия;
                newServFullData2.patronymic = serv2FIO.Отчество;
                servDatas.Add(newServFullData2);
            }

            // servData is always assigned, as an empty array when neither caretaker has an age, so
            // it is never null after conversion.
            newEln.servData = servDatas.ToArray();

            // The result block is built only when the old sheet has one; its two dates follow the
            // same present-then-specified pattern.
            if (oldEln.LN_RESULT != null)
            {
                newEln.lnResult = new LnResult
                {
                    mseResult = oldEln.LN_RESULT.MSE_RESULT,
                    nextLnCode = oldEln.LN_RESULT.NEXT_LN_CODE
                };

                if (oldEln.LN_RESULT.OTHER_STATE_DT != null)
                {
                    newEln.lnResult.otherStateDt = oldEln.LN_RESULT.OTHER_STATE_DT != null ? (DateTime)oldEln.LN_RESULT.OTHER_STATE_DT : DateTime.Now;
                    newEln.lnResult.otherStateDtSpecified = true;
                }

                if (oldEln.LN_RESULT.RETURN_DATE_LPU != null)
                {
                    newEln.lnResult.returnDateLpu = oldEln.LN_RESULT.RETURN_DATE_LPU != null ? (DateTime)oldEln.LN_RESULT.RETURN_DATE_LPU : DateTime.Now;
                    newEln.lnResult.returnDateLpuSpecified = true;
                }
            }

            // Breach code and date are copied as they are, with no Specified handling.
            if (oldEln.HOSPITAL_BREACH != null)
            {
                newEln.hospitalBreach = new HospitalBreachInfo
                {
                    hospitalBreachCode = oldEln.HOSPITAL_BREACH.HOSPITAL_BREACH_CODE,
                    hospitalBreachDt = oldEln.HOSPITAL_BREACH.HOSPITAL_BREACH_DT
                };
            }

            // Each old treatment period maps to one new period in the same order;
            // treatDt2Specified is set to true for every period, whatever TREAT_DT2 holds.
            if (oldEln.TREAT_PERIODS != null)
            {
                List<TreatFullPeriod> newTreatPeriods = new List<TreatFullPeriod>();
                for (int i = 0; i < oldEln.TREAT_PERIODS.Count(); i++)
                {
                    TreatFullPeriod newTreatPeriod = new TreatFullPeriod();
                    newTreatPeriod.treatChairman = oldEln.TREAT_PERIODS[i].TREAT_CHAIRMAN;
                    newTreatPeriod.treatChairmanRole = oldEln.TREAT_PERIODS[i].TREAT_CHAIRMAN_ROLE;
                    newTreatPeriod.treatPeriod = new TreatPeriod
                    {
                        treatDoctor = oldEln.TREAT_PERIODS[i].TREAT_PERIOD.TREAT_DOCTOR,
                        treatDoctorRole = oldEln.TREAT_PERIODS[i].TREAT_PERIOD.TREAT_DOCTOR_ROLE,
                        treatDt1 = oldEln.TREAT_PERIODS[i].TREAT_PERIOD.TREAT_DT1,
                        treatDt2 = oldEln.TREAT_PERIODS[i].TREAT_PERIOD.TREAT_DT2,
                        treatDt2Specified = true
                    };
                    newTreatPeriods.Add(newTreatPeriod);
                }
                newEln.treatPeriods = newTreatPeriods.ToArray();
            }
            return newEln;
        }

        /// <summary>
        /// Чтение больничных листов из бинарного потока в коллекцию
        /// </summary>
        /// <param name="fileStream">Бинарный поток для чтения</param>
        /// <param name="_showConfirmFunc">Ф-ция взаимодействия пользователя (Да, Нет)</param>
        /// <returns>Коллекция ответа о составе ЛН из файла</returns>
        /// <exception cref="Exception"></exception>
        public ICollection<ResponseRow> CreateSheets(Stream fileStream, Func<string, bool> _showConfirmFunc)
        {
            // Becomes true as soon as any ROW element is read, and the user is asked only once
            // after the whole file is parsed.
            bool isOldEln = false;

            ICollection<ResponseRow> disabiltySheetContents = new List<ResponseRow>();

            using (XmlReader reader = XmlReader.Create(fileStream))
            {
                // Moves past the XML declaration and other leading non-content nodes to the first
                // element.
                reader.MoveToContent();

                do
                {
                    // Skips nodes until it reaches an element named ROW, or any node whose local
                    // name is responseRow, or the end of the file.
                    while (!reader.EOF && (reader.NodeType != XmlNodeType.Element || reader.LocalName != "ROW") && reader.LocalName != "responseRow")
                    {
                        reader.Read();
                    }

                    // Deserialize consumes the element it reads, so the next pass continues after
                    // it; a file mixing both formats yields contents in document order.
                    if (!reader.EOF)
                    {
                        if (reader.LocalName == "ROW")
                        {
                            isOldEln = true;
                            XmlSerializer rowSerializer = new XmlSerializer(typeof(ROW));
                            var sheetContentConvert = (ROW)rowSerializer.Deserialize(reader);
                            // ROW elements hold 1.00 content and are converted at once, so the
                            // returned collection only ever contains ResponseRow objects.
                            disabiltySheetContents.Add(ConvertDisabiltySheetContent(sheetContentConvert));
                        }
                        else if (reader.LocalName == "responseRow")
                        {
                            XmlSerializer responseRowSerializer = new XmlSerializer(typeof(ResponseRow));
                            var sheet = (ResponseRow)responseRowSerializer.Deserialize(reader);
                            disabiltySheetContents.Add(sheet);
                        }
                    }

                } while (!reader.EOF);
            }

            // Files with 1.00 content need the user's consent; declining throws and nothing is
            // returned, while accepting returns the converted sheets.
            if (isOldEln)
            {
                if (!_showConfirmFunc("Работа с ЭЛН формата 1.х более не поддерживается сервисом ФСС с 01 мая 2021 года. Для импорта необходимо использовать формат 2.0. Преобразовать к версии 2.0?"))
                    throw new Exception("Работа с ЭЛН формата 1.х более не поддерживается сервисом ФСС с 01 мая 2021 года. Для импорта необходимо использовать формат 2.0.");
            }

            return disabiltySheetContents;
        }

        #region Методы

        /// <summary>
        /// Метод обмена с сервисом ФСС
        /// </summary>
        /// <param name="soapRequest">Подписанный SOAP-запрос к сервису ФСС</param>
        /// <param name="certToDecrypt">Сертификат для расшифровки ответа от ФСС</param>
        /// <param name="soapAction">Url направления обмена с сервисом</param>
        /// <param name="progress">Прогресс-бар, в который пишутся подробности выполнения задачи</param>
        /// <returns>Ответ от сервиса ФСС</returns>
        /// <exception cref="Exception"></exception>
        private XmlNode SendRequest(XmlDocument soapRequest, X509Certificate2 certToDecrypt, string soapAction, IProgressReport progress)
        {
            // The ELN certificate update runs before each exchange, ahead of looking up the server
            // certificate it may provide.
            IUpdatePribevioClient client = _updatePribevioClientFactory.GetUpdateClient(UpdateMode.Update, progress);
            client.UpdateElnCert();

            progress.ReportProgress("Шифрование запроса...");

            // The server certificate is found by the thumbprint held in the settings; without it
            // no request can be encrypted.
            var cert = _cryptoService.CertLocator.FindAddressBookCert(_settings.GetSetting<string>("pribevio:PribevioElnServiceCertificateThumbprint"));
            if (cert == null)
                throw new Exception("В хранилище не найден сертификат сервера ФСС");

            // The same server certificate is passed for both certificate parameters, using the
            // constant-key strategy for the transport GOST 2001 algorithm.
            soapRequest = _gostCryptoService.CryptSoap(soapRequest,
                cert,
                cert,
                _cryptStrategyFactory.GetConstKeyMethodStrategy("urn:ietf:params:xml:ns:cpxmlsec:algorithms:transport-gost2001"));

            progress.ReportProgress("Отправка запроса...");

            // The endpoint comes from the application settings, while the SOAP action passed in
            // picks the operation.
            string endpointAddress = Settings.Default.ELNServiceUrl;
            XmlDocument response;
            try
            {
                // Only SOAPException is translated below; any other failure from the request
                // propagates unchanged.
                response = _soapRequestService.SendSoapRequest(soapRequest, endpointAddress, soapAction);
            }
            catch (SOAPException ex)
            {
                /* <soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">
      <soap:Body>
         <soap:Fault xmlns:ns4="http://www.w3.org/2003/05/soap-envelope" xmlns:ns3="http://www.w3.org/2005/08/addressing" xmlns:ns2="http://cxf.apache.org/bindings/xformat">
            <faultcode>soap:Server</faultcode>
            <faultstring>"http://www.pribevio.ru/integration/types/eln/ins/v01":emplParentNo - [31-05-2021] Неверное значение поля 'Код подчиненности ',год обязательных отчислений и код подчиненности должны вводиться одновременно.</faultstring>
         </soap:Fault>
      </soap:Body>
   </soap:Envelope>*/

                XElement errXml = XElement.Parse(ex.SOAPContent);
                // Fault elements are found by local name anywhere in the fault, so namespace
                // prefixes in the reply do not matter.
                string faultCode = errXml.DescendantsAndSelf()
                    .FirstOrDefault(n => n.Name.LocalName == "faultcode")?.Value;
                string faultString = errXml.DescendantsAndSelf()
                    .FirstOrDefault(n => n.Name.LocalName == "faultstring")?.Value;

                // The service names the faulty field by its qualified XML name. These replacements
                // swap in the labels a user sees. emplRegNo2 comes before emplRegNo, and the other
                // longer names before their prefixes, so that a shorter name cannot replace part
                // of a longer one; payment is safe only because the emplPayment and pribevioPayment
                // forms are replaced first. For example, ...":emplRegNo2 becomes "Регистрационный
                // суб. номер" instead of "Регистрационный №2".
                if (!string.IsNullOrEmpty(faultString))
                    faultString = faultString.Replace("\"http://www.pribevio.ru/integration/types/eln/ins/v01\":snils", "СНИЛС")
                        .Replace("\"http://www.pribevio.ru/integration/types/eln/ins/v01\":innPerson", "ИНН нетрудоспособного")
                        .Replace("\"http://www.pribevio.ru/integration/types/eln/ins/v01\":employer", "Наименование организации")
                        .Replace("\"http://www.pribevio.ru/integration/types/eln/ins/v01\":emplRegNo2", "Регистрационный суб. номер")
                        .Replace("\"http://www.pribevio.ru/integration/types/eln/ins/v01\":emplRegNo", "Регистрационный №")
                        .Replace("\"http://www.pribevio.ru/integration/types/eln/ins/v01\":emplParentNo", "Код подчиненности")
                        .Replace("\"http://www.pribevio.ru/integration/types/eln/ins/v01\":approve1", "ФИО руководителя")
                        .Replace("\"http://www.pribevio.ru/integration/types/eln/ins/v01\":approve2", "ФИО главного бухгалтера")
                        .Replace("\"http://www.pribevio.ru/integration/types/eln/ins/v01\":baseAvgSal", "Средний заработок для исчисления пособия")
                        .Replace("\"http://www.pribevio.ru/integration/types/eln/ins/v01\":baseAvgDailySal", "Средний дневной заработок")
                        .Replace("\"http://www.pribevio.ru/integration/types/eln/ins/v01\":calcCondition1", "Условия исчисления 1")
                        .Replace("\"http://www.pribevio.ru/integration/types/eln/ins/v01\":calcCondition2", "Условия исчисления 2")
                        .Replace("\"http://www.pribevio.ru/integration/types/eln/ins/v01\":calcCondition3", "Условия исчисления 3")
                        .Replace("\"http://www.pribevio.ru/integration/types/eln/ins/v01\":calcCondition4", "Условия исчисления 4")
                        .Replace("\"http://www.pribevio.ru/integration/types/eln/ins/v01\":emplPayment", "Сумма пособия за счет средств работодателя")
                        .Replace("\"http://www.pribevio.ru/integration/types/eln/ins/v01\":pribevioPayment", "За счет средств ФСС РФ")
                        .Replace("\"http://www.pribevio.ru/integration/types/eln/ins/v01\":payment", "Итого к начислению")
                        .Replace("\"http://www.pribevio.ru/integration/types/eln/ins/v01\":correctionReason", "Причина исправления")
                        .Replace("\"http://www.pribevio.ru/integration/types/eln/ins/v01\":correctionNote", "Обоснование исправления");

                // The message joins the HTTP status code, fault code and the relabelled fault
                // string, and keeps the original exception as the inner one.
                throw new Exception($"Сервер вернул ошибку ({ex.StatusCode}): {faultCode}. {faultString}", ex);
            }

            progress.ReportProgress("Расшифровка ответа...");
            // Before decryption, the content of the first X509Certificate element in the reply is
            // overwritten with the base64 raw data of the caller's certificate, so DecryptSoap
            // finds that certificate there.
            response.SelectSingleNode("//*[local-name()='X509Certificate']").InnerXml = Convert.ToBase64String(certToDecrypt.RawData);

            // DecryptSoap returns a new document; only its Body is handed back, and callers
            // deserialize the Body's inner XML.
            response = _gostCryptoService.DecryptSoap(response);

            return response.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0];
        }

        /// <summary>
        /// Метод логирования информации о неверном формате ответа от сервера ФСС
        /// </summary>
        /// <param name="responseBody">XML ответа от сервера ФСС</param>
        /// <exception cref="Exception"></exception>
        private void ThrowNotCorrectResponseException(XmlNode responseBody)
        {
            // The full body XML goes only to the log, at exception category; the thrown message is
            // generic, and callers depend on this method always throwing.
            _logger.Log($"Ошибка получения ЛН: некорректный формат ответа от сервера {responseBody.InnerXml}", Category.Exception, Priority.Medium);
            throw new Exception("Ошибка получения ЛН: некорректный формат ответа от сервера");
        }

        #endregion Методы
    }
}
