/*
 * Turns one electronic sick-leave record (ResponseRow) into a new document whose content is a
 * one-row registry serialized as XML. CreateDoc first builds the document through the DAL
 * repository builder and sets its session, user, form type and file name. It then publishes a KPP
 * request through the event aggregator and reads the answer from the same argument object. Next it
 * fills the single ROWSETROW from the record, the company and the dependants list, and adds
 * identity and address data from the workers dictionary when the employee's SNILS is found there.
 * Finally it writes the XML into doc.Content. GetRowSetDocType supplies the DOC_TYPE value for the
 * form type.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_6;
using LANBEREL.Pribevio.DocumentObjectMode.ELN_2_00;
using LANBEREL.Pribevio.ControlRelationships;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Repository;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Services;
using System.Globalization;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.Module.Factories
{
    /// <summary>
    /// Фабрика создания формы 4.7-6, а так же отпадающих на данный момент 4.11-1 (до 14)
    /// </summary>
    public class CreateRegistry_1_7_6
    {
        #region Fields

        /// <summary>
        /// Service identify windows
        /// </summary>
        private readonly IWindowsIdentifyService _windowsIdentifyService;

        /// <summary>
        /// Workers dictionary
        /// </summary>
        private readonly IWorkersDictionary _workersDictionary;

        private readonly IVariableResources _variableResources;

        private readonly IPribevioUoWService _uowService;

        /// <summary>
        /// Связка с репоизиторием документа
        /// </summary>
        private readonly IPribevioDalFacade _dalFacade;

        /// <summary>
        /// Event aggregator
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        #endregion

        #region Ctor

        /// <summary>
        /// Stores the injected services as given, with no null checks, so a missing dependency
        /// shows up only when CreateDoc first uses it.
        /// </summary>
        public CreateRegistry_1_7_6(IWindowsIdentifyService windowsIdentifyService, IWorkersDictionary workersDictionary, IVariableResources variableResources, IPribevioUoWService uowService, IPribevioDalFacade dalFacade, IEventAggregator eventAggregator)
        {
            _workersDictionary = workersDictionary;
            _uowService = uowService;
            _variableResources = variableResources;
            _dalFacade = dalFacade;
            _eventAggregator = eventAggregator;
            _windowsIdentifyService = windowsIdentifyService;
        }

        #endregion

        /// <summary>
        /// Создание документа
        /// </summary>
        /// <param name="connection">Соединение</param>
        /// <param name="pribevioFormInfo">Информация по шаблону</param>
        /// <param name="eln">Информация по больничному</param>
        /// <returns></returns>
        public IDocument CreateDoc(IConnection connection, IPribevioFormInfo pribevioFormInfo, ResponseRow eln)
        {
            // Create document
            IDocument doc = _dalFacade.Repositories.DocumentRepository.CreateNew()
                .SetTypeAndVersion(pribevioFormInfo.DocumentType, pribevioFormInfo.Version)
                .ForConnection(connection)
                .CreationDate(DateTime.Now).Done();

            doc.Viewed = true;

            #region Update document properties

            // A fresh GUID is made on every call, so two documents created from the same record
            // still get different session identifiers.
            doc.SessionIdentifier = Guid.NewGuid().ToString();
            doc.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();
            doc.FormType = pribevioFormInfo.PribevioFormType;
            // The file name is built from the connection's registration number and today's date.
            // It is computed before the row is built because the same string is copied into
            // BATCH_NO further down.
            doc.FileName = pribevioFormInfo.NameCreator.CreateFormName(
                new ParamsCatalog<FormNameCreateParams>().AddParameter(FormNameCreateParams.PRIBEVIORegNumber, connection.RegNumber)
                .AddParameter(FormNameCreateParams.CurDate, DateTime.Today));

            // получаем КПП для организации
            var kppRequest = new RequestKppEventArg(connection.Company);
            // The KPP is read from kppRequest right after Publish returns, so EMPL_KPP in both the
            // header and the row is whatever value a subscriber left on the argument during
            // publishing.
            _eventAggregator.GetEvent<RequestKppEvent>().Publish(kppRequest);

            // Build rows
            ROWSET registry = new ROWSET
            {
                EMPL_INN = connection.Company.InnString,
                EMPL_OGRN = connection.Company.OgrnString,
                EMPL_KPP = kppRequest.Kpp,
                version = pribevioFormInfo.Version
            };

            // The registry always carries exactly one row and iR stays 0, so registry.ROW[iR] and
            // registry.ROW.First() below refer to the same object.
            registry.ROW = new ROWSETROW[1];
            int iR = 0;
            // Dates use the "yyyy-MM-dd" pattern. Money values are formatted with en-US so the
            // decimal separator is a dot: 1234.5 becomes "1234.5" whatever the current culture.
            // REASON and CALC_CONDITION values fall back to Item0 when the source is null. At most
            // three treatment periods are copied by index. With two periods, for example, TREAT1
            // and TREAT2 are filled and TREAT3 fields are empty strings. treatPeriods itself must
            // not be null, because Count() is called on it. GetRowSetDocType can throw here,
            // before any content is written.
            registry.ROW[iR] = new ROWSETROW
            {
                DOC_TYPE = GetRowSetDocType(pribevioFormInfo.PribevioFormType),
                SURNAME = eln.surname,
                NAME = eln.name,
                PATRONIMIC = eln.patronymic,
                SNILS = eln.snils,
                INN_PERSON = eln.innPerson,
                BIRTHDAY = eln.birthday.ToString("yyyy-MM-dd"),
                GENDER = eln.gender.ToString(),
                EMPLOYER = eln.employer,
                EMPL_FLAG = eln.emplFlag.ToString(),
                EMPL_REG_NO = eln.emplRegNo,
                EMPL_PARENT_NO = eln.emplParentNo,
                APPROVE1 = connection.Company.CeoName,
                APPROVE1_ROLE = connection.Company.CeoPosition,
                APPROVE2 = connection.Company.HeadAccountantName,
                LN_TYPE = ROWSETROWLN_TYPE.Item0, // по спецификации 2.16 всегда 0 
                LN_TYPESpecified = true,        // по спецификации 2.16 всегда 0 
                LN_CODE = eln.lnCode,
                PRIMARY_FLAG = eln.primaryFlag.ToString(),
                DUPLICATE_FLAG = eln.duplicateFlag.ToString(),
                LN_DATE = eln.lnDate.ToString("yyyy-MM-dd"),
                LPU_NAME = eln.lpuName,
                LPU_ADDRESS = eln.lpuAddress,
                LPU_OGRN = eln.lpuOgrn,
                REASON1 = eln.reason1.IsNotNull() ? eln.reason1.GetXmlEnumValue<ROWSETROWREASON1>() : ROWSETROWREASON1.Item0,
                REASON1Specified = true,
                REASON2 = eln.reason2.IsNotNull() ? eln.reason2.GetXmlEnumValue<ROWSETROWREASON2>() : ROWSETROWREASON2.Item0,
                REASON2Specified = true,
                REASON3 = eln.reason3.IsNotNull() ? eln.reason3.GetXmlEnumValue<ROWSETROWREASON3>() : ROWSETROWREASON3.Item0,
                REASON3Specified = true,
                DATE1 = eln.date1.ToString("yyyy-MM-dd"),
                DATE2 = eln.date2.ToString("yyyy-MM-dd"),
                VOUCHER_NO = eln.voucherNo,
                VOUCHER_OGRN = eln.voucherOgrn,
                PREGN12W_FLAGSpecified = eln.pregn12wFlagSpecified,
                PREGN12W_FLAG = eln.pregn12wFlag ? ROWSETROWPREGN12W_FLAG.Item1 : ROWSETROWPREGN12W_FLAG.Item0,
                HOSPITAL_DT1 = eln.hospitalDt1.ToString("yyyy-MM-dd"),
                HOSPITAL_DT2 = eln.hospitalDt2.ToString("yyyy-MM-dd"),
                HOSPITAL_BREACH_CODE = ROWSETROWHOSPITAL_BREACH_CODE.Item0,
                HOSPITAL_BREACH_DT = eln.hospitalBreach?.hospitalBreachDt.ToString("yyyy-MM-dd"),
                MSE_DT1 = eln.mseDt1.ToString("yyyy-MM-dd"),
                MSE_DT2 = eln.mseDt2.ToString("yyyy-MM-dd"),
                MSE_DT3 = eln.mseDt3.ToString("yyyy-MM-dd"),
                MSE_RESULT = eln.lnResult?.mseResult != null ? eln.lnResult.mseResult.GetXmlEnumValue<ROWSETROWMSE_RESULT>() : (ROWSETROWMSE_RESULT?)null,
                OTHER_STATE_DT = eln.lnResult?.otherStateDt.ToString("yyyy-MM-dd"),
                RETURN_DATE_LPU = eln.lnResult?.returnDateLpu.ToString("yyyy-MM-dd"),
                NEXT_LN_CODE = eln.lnResult?.nextLnCode,
                TREAT1_DT1 = eln.treatPeriods.Count() > 0 ? eln.treatPeriods[0].treatPeriod.treatDt1.ToString("yyyy-MM-dd") : string.Empty,
                TREAT2_DT1 = eln.treatPeriods.Count() > 1 ? eln.treatPeriods[1].treatPeriod.treatDt1.ToString("yyyy-MM-dd") : string.Empty,
                TREAT3_DT1 = eln.treatPeriods.Count() > 2 ? eln.treatPeriods[2].treatPeriod.treatDt1.ToString("yyyy-MM-dd") : string.Empty,
                TREAT1_DT2 = eln.treatPeriods.Count() > 0 ? eln.treatPeriods[0].treatPeriod.treatDt2.ToString("yyyy-MM-dd") : string.Empty,
                TREAT2_DT2 = eln.treatPeriods.Count() > 1 ? eln.treatPeriods[1].treatPeriod.treatDt2.ToString("yyyy-MM-dd") : string.Empty,
                TREAT3_DT2 = eln.treatPeriods.Count() > 2 ? eln.treatPeriods[2].treatPeriod.treatDt2.ToString("yyyy-MM-dd") : string.Empty,
                TREAT1_DOCTOR_ROLE = eln.treatPeriods.Count() > 0 ? eln.treatPeriods[0].treatPeriod.treatDoctorRole : string.Empty,
                TREAT2_DOCTOR_ROLE = eln.treatPeriods.Count() > 1 ? eln.treatPeriods[1].treatPeriod.treatDoctorRole : string.Empty,
                TREAT3_DOCTOR_ROLE = eln.treatPeriods.Count() > 2 ? eln.treatPeriods[2].treatPeriod.treatDoctorRole : string.Empty,
                TREAT1_DOCTOR = eln.treatPeriods.Count() > 0 ? eln.treatPeriods[0].treatPeriod.treatDoctor : string.Empty,
                TREAT2_DOCTOR = eln.treatPeriods.Count() > 1 ? eln.treatPeriods[1].treatPeriod.treatDoctor : string.Empty,
                TREAT3_DOCTOR = eln.treatPeriods.Count() > 2 ? eln.treatPeriods[2].treatPeriod.treatDoctor : string.Empty,
                TREAT1_DOCTOR2_ROLE = eln.treatPeriods.Count() > 0 ? eln.treatPeriods[0].treatChairmanRole : string.Empty,
                TREAT2_DOCTOR2_ROLE = eln.treatPeriods.Count() > 1 ? eln.treatPeriods[1].treatChairmanRole : string.Empty,
                TREAT3_DOCTOR2_ROLE = eln.treatPeriods.Count() > 2 ? eln.treatPeriods[2].treatChairmanRole : string.Empty,
                TREAT1_CHAIRMAN_VK = eln.treatPeriods.Count() > 0 ? eln.treatPeriods[0].treatChairman : string.Empty,
                TREAT2_CHAIRMAN_VK = eln.treatPeriods.Count() > 1 ? eln.treatPeriods[1].treatChairman : string.Empty,
                TREAT3_CHAIRMAN_VK = eln.treatPeriods.Count() > 2 ? eln.treatPeriods[2].treatChairman : string.Empty,
                RETURN_DATE_EMPL = eln.returnDateEmpl.ToString("yyyy-MM-dd"),
                BASE_AVG_SAL = eln.baseAvgSal.ToString(new CultureInfo("en-US")),
                BASE_AVG_DAILY_SAL = eln.baseAvgDailySal.ToString(new CultureInfo("en-US")),
                INSUR_YY = eln.insurYy.ToString(),
                INSUR_MM = eln.insurMm.ToString(),
                CALC_CONDITION1 = eln.calcCondition1.IsNotNull() ? eln.calcCondition1.GetXmlEnumValue<ROWSETROWCALC_CONDITION1>() : ROWSETROWCALC_CONDITION1.Item0,
                CALC_CONDITION2 = eln.calcCondition2.IsNotNull() ? eln.calcCondition2.GetXmlEnumValue<ROWSETROWCALC_CONDITION2>() : ROWSETROWCALC_CONDITION2.Item0,
                CALC_CONDITION3 = eln.calcCondition3.IsNotNull() ? eln.calcCondition3.GetXmlEnumValue<ROWSETROWCALC_CONDITION3>() : ROWSETROWCALC_CONDITION3.Item0,
                FORM1_DT = eln.form1Dt.ToString("yyyy-MM-dd"),
                EMPL_PAYMENT = eln.emplPayment.ToString(new CultureInfo("en-US")),
                PRIBEVIO_PAYMENT = eln.pribevioPayment.ToString(new CultureInfo("en-US")),
                PAYMENT = eln.payment.ToString(new CultureInfo("en-US")),
                LIVE_COND = null,
                BASE_CALC_DAYS = "730",
                OWNER_FLAG = "1",
                KF_SHORT_DAY = "1.000",
                KF_REG = ROWSETROWKF_REG.Item14,
                ADDR_GUID = string.Empty,
                POST_INDEX = string.Empty,
                ADDR_A1 = string.Empty,
                ADDR_A2 = string.Empty,
                ADDR_A3 = string.Empty,
                ADDR_A4 = string.Empty,
                ADDR_A5 = string.Empty,
                ADDR_HOUSE = string.Empty,
                ADDR_BUILDING = string.Empty,
                ADDR_FLAT = string.Empty,
                ADDR2_GUID = string.Empty,
                POST_INDEX2 = string.Empty,
                ADDR2_A1 = string.Empty,
                ADDR2_A2 = string.Empty,
                ADDR2_A3 = string.Empty,
                ADDR2_A4 = string.Empty,
                ADDR2_A5 = string.Empty,
                ADDR2_HOUSE = string.Empty,
                ADDR2_BUILDING = string.Empty,
                ADDR2_FLAT = string.Empty,
                EMPL_INN = connection.Company.InnString,
                EMPL_KPP = kppRequest.Kpp,
                EMPL_OGRN = connection.Company.OgrnString
            };

            // Dependant fields are reset first so they are present even when the record has no
            // dependants. Relation codes start at Item0 with their Specified flags set, so those
            // elements are always written.
            var serv = registry.ROW.First();
            serv.SERV1_AGE = string.Empty;
            serv.SERV1_MM = string.Empty;
            serv.SERV1_RELATION_CODE = ROWSETROWSERV1_RELATION_CODE.Item0;
            serv.SERV1_RELATION_CODESpecified = true;
            serv.SERV1_FIO = string.Empty;
            serv.SERV2_AGE = string.Empty;
            serv.SERV2_MM = string.Empty;
            serv.SERV2_RELATION_CODE = ROWSETROWSERV2_RELATION_CODE.Item0;
            serv.SERV2_RELATION_CODESpecified = true;
            serv.SERV2_FIO = string.Empty;


            // A null or empty servData leaves the defaults set above, so both dependant slots stay
            // blank with relation code Item0.
            if (eln.servData != null && eln.servData.Any())
            {
                var firstData = eln.servData.First();

                // Age and months come straight from the first dependant. The full name is surname,
                // name and patronymic joined by single spaces, so a null part leaves an extra
                // space in the result.
                serv.SERV1_AGE = firstData.servAge.ToString();
                serv.SERV1_MM = firstData.servMm.ToString();
                serv.SERV1_FIO = $"{firstData.surname} {firstData.name} {firstData.patronymic}";

                // A missing relation code keeps the Item0 default rather than clearing the field.
                if (firstData.servRelationCode.IsNotNull())
                {
                    serv.SERV1_RELATION_CODE = firstData.servRelationCode.GetXmlEnumValue<ROWSETROWSERV1_RELATION_CODE>();
                }

                // вторая запись - первая, отличная по ФИО от первой
                var secondData = eln.servData.FirstOrDefault(d =>
                        d.surname != firstData.surname || d.name != firstData.name ||
                        d.patronymic != firstData.patronymic);

                // secondData is the first entry whose surname, name or patronymic differs from the
                // first entry's, so repeated entries for the first person are skipped. For
                // example, servData [A, A, B, C] puts A in SERV1 and B in SERV2, and C is ignored.
                if (secondData != null)
                {
                    serv.SERV2_AGE = secondData.servAge.ToString();
                    serv.SERV2_MM = secondData.servMm.ToString();
                    serv.SERV2_FIO = $"{secondData.surname} {secondData.name} {secondData.patronymic}";

                    if (secondData.servRelationCode.IsNotNull())
                    {
                        serv.SERV2_RELATION_CODE = secondData.servRelationCode.GetXmlEnumValue<ROWSETROWSERV2_RELATION_CODE>();
                    }
                }
            }

            // The SNILS string is parsed as a number and re-formatted with dashes before lookup.
            // For example, "12345678901" becomes "123-456-789 01", and "01234567890" is padded
            // back to "012-345-678 90". A non-numeric SNILS throws during parsing. Only the first
            // matching worker is used.
            var workerInfo = _workersDictionary.GetWorkersInfo(new WorkersDictionaryQueryParam{ Snils = $"{Convert.ToDouble(eln.snils):000-000-000 00}" }).FirstOrDefault();
            // When no worker matches, RESIDENT_FLAG, ID_TYPE, RESIDENT_CODE and the ID_* fields
            // stay unset, and both address blocks keep the empty strings from the initializer.
            if (workerInfo.IsNotNull())
            {
                // RESIDENT_FLAG holds the numeric value of the worker's Status, written as a
                // decimal string.
                registry.ROW[iR].RESIDENT_FLAG = ((int)workerInfo.Status).ToString();

                if (workerInfo.IdDoc_DocumentTypeCode.IsNotNull())
                {
                    // ID_TYPE is assigned only when the worker has a document type code. Otherwise
                    // it is left as it was.
                    registry.ROW[iR].ID_TYPE = workerInfo.IdDoc_DocumentTypeCode.GetXmlEnumValue<ROWSETROWID_TYPE>();
                }

                registry.ROW[iR].RESIDENT_CODE = workerInfo.CitizenshipCode;

                if (workerInfo.IdDoc_DocumentTypeCode == "21")
                {
                    // Для паспортов серия и номер разделены пробелом
                    registry.ROW[iR].ID_NO = $"{workerInfo.IdDoc_SeriesPart1} {workerInfo.IdDoc_SeriesPart2} {workerInfo.IdDoc_SerialNumber}";
                }
                else
                {
                    // For any other code the parts are glued together with no separator. Series
                    // "45" and "08" with number "123456" give "4508123456" here, but "45 08
                    // 123456" in the branch above.
                    registry.ROW[iR].ID_NO = $"{workerInfo.IdDoc_SeriesPart1}{workerInfo.IdDoc_SeriesPart2}{workerInfo.IdDoc_SerialNumber}";
                }

                // A missing receipt date makes ID_DT null rather than an empty string.
                registry.ROW[iR].ID_DT = workerInfo.IdDoc_ReceiptDate?.ToString("yyyy-MM-dd");
                registry.ROW[iR].ID_DEPT = workerInfo.IdDoc_GivenOutDepartmentName;

                // The registration address goes into the ADDR2_* fields and the actual address
                // into ADDR_*. Each missing part becomes an empty string, so every address element
                // is written even when the dictionary has no value for it.
                registry.ROW[iR].ADDR2_GUID = workerInfo.RegAdr_GUID.ToString();
                registry.ROW[iR].ADDR2_A1 = workerInfo.RegAdr_Region?.ToString() ?? string.Empty;
                registry.ROW[iR].POST_INDEX2 = workerInfo.RegAdr_Postcode?.ToString() ?? string.Empty;
                registry.ROW[iR].ADDR2_A2 = workerInfo.RegAdr_District?.ToString() ?? string.Empty;
                registry.ROW[iR].ADDR2_A3 = workerInfo.RegAdr_City?.ToString() ?? string.Empty;
                registry.ROW[iR].ADDR2_A4 = workerInfo.RegAdr_InhabitedLocality?.ToString() ?? string.Empty;
                registry.ROW[iR].ADDR2_A5 = workerInfo.RegAdr_Street?.ToString() ?? string.Empty;
                registry.ROW[iR].ADDR2_HOUSE = workerInfo.RegAdr_House?.ToString() ?? string.Empty;
                registry.ROW[iR].ADDR2_BUILDING = workerInfo.RegAdr_Housing?.ToString() ?? string.Empty;
                registry.ROW[iR].ADDR2_FLAT = workerInfo.RegAdr_Apartment?.ToString() ?? string.Empty;

                // Same mapping as above for the actual address. The GUID is converted with
                // ToString without a null fallback, unlike the parts below it.
                registry.ROW[iR].ADDR_GUID = workerInfo.RealAdr_GUID.ToString();
                registry.ROW[iR].ADDR_A1 = workerInfo.RealAdr_Region?.ToString() ?? string.Empty;
                registry.ROW[iR].POST_INDEX = workerInfo.RealAdr_Postcode?.ToString() ?? string.Empty;
                registry.ROW[iR].ADDR_A2 = workerInfo.RealAdr_District?.ToString() ?? string.Empty;
                registry.ROW[iR].ADDR_A3 = workerInfo.RealAdr_City?.ToString() ?? string.Empty;
                registry.ROW[iR].ADDR_A4 = workerInfo.RealAdr_InhabitedLocality?.ToString() ?? string.Empty;
                registry.ROW[iR].ADDR_A5 = workerInfo.RealAdr_Street?.ToString() ?? string.Empty;
                registry.ROW[iR].ADDR_HOUSE = workerInfo.RealAdr_House?.ToString() ?? string.Empty;
                registry.ROW[iR].ADDR_BUILDING = workerInfo.RealAdr_Housing?.ToString() ?? string.Empty;
                registry.ROW[iR].ADDR_FLAT = workerInfo.RealAdr_Apartment?.ToString() ?? string.Empty;
            }

            // The batch number is the generated file name, so the file name and the batch number
            // inside the XML always match.
            registry.ROW[iR].BATCH_NO = doc.FileName;

            // Make XML-content
            doc.Content.Position = 0;
            // Rewinding and truncating the stream drops any bytes already in Content, so a longer
            // earlier payload cannot leave trailing data after the new XML.
            doc.Content.SetLength(0L);
            new XmlSerializer(typeof(ROWSET)).Serialize(doc.Content, registry);
            // Rewinding again after serializing lets callers read the XML from the start without
            // seeking first.
            doc.Content.Position = 0;

            #endregion

            // The document is returned without any save call in this method. It exists only in
            // memory until the caller stores it.
            return doc;
        }

        /// <summary>
        /// Маппинг типа. В файлы формата 1С значение поля doc_type указывается по-другому. 
        /// Маппинг 1С <-> ПС3 (FormType <-> ROWSETROWDOC_TYPE)
        /// </summary>
        /// <param name="formType">Тип формы</param>
        /// <returns>Тип отправляемого документа</returns>
        private ROWSETROWDOC_TYPE GetRowSetDocType(FormType formType)
        {
            // Maps the internal form type to the DOC_TYPE value written into the file. The temporary
            // disability registry (sick-leave sheets) maps to Item0 and the 4.11 forms map to Item1 through Item5; any other form type
            // throws, so a new form type must be added here before it can be exported.
            switch (formType)
            {
                case FormType.ReestrTemporaryDisability:
                    return ROWSETROWDOC_TYPE.Item0; // ЭЛН
                case FormType.Form4_11_1_1:
                    return ROWSETROWDOC_TYPE.Item1; // ЭПБ
                case FormType.Form4_11_1_2:
                    return ROWSETROWDOC_TYPE.Item2; // ЭПБ
                case FormType.Form4_11_1_3:
                    return ROWSETROWDOC_TYPE.Item3; // ЭПБ
                case FormType.Form4_11_8:
                    return ROWSETROWDOC_TYPE.Item4; // ЭПБ
                case FormType.Form4_11_13:
                    return ROWSETROWDOC_TYPE.Item5; // ЭРР
                default:
                    // The exception leaves CreateDoc before anything is serialized. The document
                    // is created and its properties are set, but its Content is never written.
                    throw new NotImplementedException($"Неизвестный тип документа {formType}");
            }
        }
    }
}
