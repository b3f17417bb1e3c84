/*
 * Builds a new repository document whose content is an XML registry (ROWSET) holding one row,
 * filled from a single ResponseRow record and the connection's company. CreateDoc creates the
 * document and counts today's ELN_189N exchanges for the connection to number the file name. It
 * then publishes RequestKppEvent to obtain the company KPP and fills the row from the record. Next
 * it overlays caregiver data, the invalid group and worker-directory data. Finally it serializes
 * the ROWSET into document.Content. GetRowSetDocType maps the form type to the row's DOC_TYPE
 * code, and nothing is kept between calls apart from the injected services.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_7;
using LANBEREL.Pribevio.DocumentObjectMode.ELN_2_00;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Services;

#endregion

namespace LANBEREL.Pribevio.Module.Factories {
    public class CreateRegistry_1_7_7 {
        private readonly IWindowsIdentifyService _windowsIdentifyService;
        private readonly IWorkersDictionary _workersDictionary;
        private readonly IVariableResources _variableResources;
        private readonly IPribevioUoWService _uowService;
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Stores the collaborators without checking them, so a null service only fails when
        /// CreateDoc reaches the call that uses it.
        /// </summary>
        public CreateRegistry_1_7_7(IWindowsIdentifyService windowsIdentifyService, IWorkersDictionary workersDictionary, IVariableResources variableResources, IPribevioUoWService uowService, IPribevioDalFacade dalFacade, IEventAggregator eventAggregator)
        {
            _windowsIdentifyService = windowsIdentifyService;
            _workersDictionary = workersDictionary;
            _variableResources = variableResources;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Requires connection.Company, eln.snils and eln.treatPeriods to be non-null, because each
        /// is dereferenced without a check. The returned document's Content stream is rewound to
        /// position 0 and holds only the serialized registry.
        /// </summary>
        public IDocument CreateDoc(IConnection connection, IPribevioFormInfo pribevioFormInfo, ResponseRow eln)
        {

            // The builder sets the type and version from the form info, binds the connection and
            // stamps the local creation time before the remaining properties are assigned.
            var document = _dalFacade.Repositories.DocumentRepository.CreateNew()
                .SetTypeAndVersion(pribevioFormInfo.DocumentType, pribevioFormInfo.Version)
                .ForConnection(connection)
                .CreationDate(DateTime.Now)
                .Done();
            document.Viewed = true;
            // A fresh GUID is drawn on every call, so two documents built from the same record
            // still get different session identifiers.
            document.SessionIdentifier = Guid.NewGuid().ToString();
            document.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();
            document.FormType = pribevioFormInfo.PribevioFormType;

            PribevioExchangeQueryParam exchangeParams;

            // result stays 0 if the count query returns nothing to add; it feeds the sequence
            // number in the file name.
            var result = 0;
            // The count runs inside a read-only unit-of-work scope, which is disposed before the
            // file name is built.
            using (_uowService.GetReadonlyScope())
            {

                // Counts ELN_189N exchanges related to this connection's identifier and starting
                // after today's date, so the numbering restarts each day.
                exchangeParams = new PribevioExchangeQueryParam
                {
                    RelatedConnections = new List<string> {connection.Identifier.ToString()},
                    Type = DocumentType.ELN_189N,
                    StartAfterDate = DateTime.Today
                };

                result = (int)_dalFacade.Repositories.ExchangeRepository.QueryCount(exchangeParams);
            }
            // The number part is result + 1 padded to at least four digits: 3 earlier exchanges
            // give "0004", and 12345 gives "12346" because d4 pads but never truncates. The same
            // file name is later written into BATCH_NO.
            document.FileName = pribevioFormInfo.NameCreator.CreateFormName(new ParamsCatalog<LANBEREL.FormInfrastructure.Enums.FormNameCreateParams>()
        .AddParameter(LANBEREL.FormInfrastructure.Enums.FormNameCreateParams.AccountNumber, connection.RegNumber)
        .AddParameter(LANBEREL.FormInfrastructure.Enums.FormNameCreateParams.Date, DateTime.Today)
        .AddParameter(LANBEREL.FormInfrastructure.Enums.FormNameCreateParams.Number, $"{(result + 1):d4}"));

            // The KPP is not looked up here. It is requested by publishing this argument and read
            // back from requestKppEventArg.Kpp afterwards.
            var requestKppEventArg = new RequestKppEventArg(connection.Company);
            // Kpp is read right after Publish returns, so it holds whatever a handler set during
            // publishing, and keeps its initial value if no handler sets it.
            _eventAggregator.GetEvent<RequestKppEvent>().Publish(requestKppEventArg);

            // The header repeats the employer INN, OGRN and KPP that are also written into the row
            // itself.
            var rowSet = new ROWSET
            {
                EMPL_INN = connection.Company.InnString,
                EMPL_OGRN = connection.Company.OgrnString,
                EMPL_KPP = requestKppEventArg.Kpp,
                version = pribevioFormInfo.Version,
                version_software = _variableResources.ProductVersion,
                software = _variableResources.ProductName,
                EMPL_REG_NO = eln.emplRegNo,
                email = connection.Company.Email,
                phone = connection.Company.PhoneNumber
            };


            // Builds the array with exactly one row, and later code relies on First() returning
            // it. Dates use the "yyyy-MM-dd" pattern, and optional dates become null when their
            // Specified flag is false. Money values use en-US formatting so the decimal separator
            // is always a dot. Both address blocks start as empty strings until directory data
            // overwrites them.
            rowSet.ROW = new[] {
                    new ROWSETROW {
                    // GetRowSetDocType throws for unmapped form types, so an unsupported form
                    // fails before any content is written. Null reasons and calc conditions become
                    // enum value 0 with Specified set to true. Treatment fields take at most three
                    // periods: two periods leave every TREAT3 field as an empty string, and a
                    // fourth is ignored.
                    DOC_TYPE = GetRowSetDocType(pribevioFormInfo.PribevioFormType),
                    SURNAME = eln.surname,
                    NAME = eln.name,
                    PATRONIMIC = eln.patronymic,
                    SNILS = eln.snils,
                    INN_PERSON = eln.innPerson,
                    BIRTHDAY = eln.birthday.ToString("yyyy-MM-dd"),
                    GENDER = eln.gender == 0 ? ROWSETROWGENDER.Item0 : ROWSETROWGENDER.Item1,
                    EMPLOYER = eln.employer,
                    EMPL_FLAG = eln.emplFlag ? ROWSETROWEMPL_FLAG.Item1 : ROWSETROWEMPL_FLAG.Item0,

                    EMPL_REG_NO = eln.emplRegNo,
                    EMPL_PARENT_NO = eln.emplParentNo,
                    APPROVE1 = connection.Company.CeoName,
                    APPROVE1_ROLE = connection.Company.CeoPosition,
                    APPROVE2 = connection.Company.HeadAccountantName,

                    LN_TYPE = ROWSETROWLN_TYPE.Item1,
                    LN_TYPESpecified = true,
                    LN_CODE = eln.lnCode,
                    PRIMARY_FLAG = eln.primaryFlag
                        ? ROWSETROWPRIMARY_FLAG.Item1
                        : ROWSETROWPRIMARY_FLAG.Item0,
                    PRIMARY_FLAGSpecified = true,
                    DUPLICATE_FLAG = eln.duplicateFlag
                        ? ROWSETROWDUPLICATE_FLAG.Item1
                        : ROWSETROWDUPLICATE_FLAG.Item0,
                    DUPLICATE_FLAGSpecified = true,
                    LN_DATE = eln.lnDate.ToString("yyyy-MM-dd"),
                    LPU_NAME = eln.lpuName,
                    LPU_ADDRESS = eln.lpuAddress,
                    LPU_OGRN = eln.lpuOgrn,
                    REASON1 = (ROWSETROWREASON1?)(eln.reason1.IsNotNull() ? eln.reason1.GetXmlEnumValue<ROWSETROWREASON1>() : 0),
                    REASON1Specified = true,
                    REASON2 = (ROWSETROWREASON2?)(eln.reason2.IsNotNull() ? eln.reason2.GetXmlEnumValue<ROWSETROWREASON2>() : 0),
                    REASON2Specified = true,
                    REASON3 = (ROWSETROWREASON3?)(eln.reason3.IsNotNull() ? eln.reason3.GetXmlEnumValue<ROWSETROWREASON3>() : 0),
                    REASON3Specified = true,
                    DATE1 = eln.date1Specified ? eln.date1.ToString("yyyy-MM-dd") : null,
                    DATE2 = eln.date2Specified ? eln.date2.ToString("yyyy-MM-dd") : null,
                    VOUCHER_NO =eln.voucherNo,

                    VOUCHER_OGRN =eln.voucherOgrn,
                    PREGN12W_FLAGSpecified =eln.pregn12wFlagSpecified,
                    PREGN12W_FLAG = eln.pregn12wFlag?ROWSETROWPREGN12W_FLAG.Item1:ROWSETROWPREGN12W_FLAG.Item0,
                    HOSPITAL_DT1 = eln.hospitalDt1Specified ? eln.hospitalDt1.ToString("yyyy-MM-dd") : null,
                    HOSPITAL_DT2 = eln.hospitalDt2Specified ? eln.hospitalDt2.ToString("yyyy-MM-dd") : null,


                    HOSPITAL_BREACH_CODE=ROWSETROWHOSPITAL_BREACH_CODE.Item0,
                    HOSPITAL_BREACH_CODESpecified=true,
                    HOSPITAL_BREACH_DT =eln.hospitalBreach?.hospitalBreachDt.ToString("yyyy-MM-dd"),

                    MSE_DT1 = eln.mseDt1Specified ? eln.mseDt1.ToString("yyyy-MM-dd") : null,
                    MSE_DT2 = eln.mseDt2Specified ? eln.mseDt2.ToString("yyyy-MM-dd") : null,
                    MSE_DT3 = eln.mseDt3Specified ? eln.mseDt3.ToString("yyyy-MM-dd") : null,

                    MSE_RESULT = eln.lnResult?.mseResult == null
                        ? (ROWSETROWMSE_RESULT?)null
                        : eln.lnResult.mseResult.GetXmlEnumValue<ROWSETROWMSE_RESULT>(),
                    MSE_RESULTSpecified = true,
                    OTHER_STATE_DT = eln.lnResult?.otherStateDtSpecified ?? false ? eln.lnResult?.otherStateDt.ToString("yyyy-MM-dd") : null,
                    RETURN_DATE_LPU = eln.lnResult?.returnDateLpuSpecified ?? false ? eln.lnResult?.returnDateLpu.ToString("yyyy-MM-dd") : null,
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

                    RETURN_DATE_EMPL = eln.returnDateEmplSpecified
                        ? eln.returnDateEmpl.ToString("yyyy-MM-dd")
                        : null,
                    BASE_AVG_SAL = eln.baseAvgSal.ToString(new CultureInfo("en-US")),
                    BASE_AVG_DAILY_SAL = eln.baseAvgDailySal.ToString(new CultureInfo("en-US")),
                    INSUR_YY = $"{eln.insurYy}",
                    INSUR_MM = $"{eln.insurMm}",
                    CALC_CONDITION1 = (CalcConditionType?)(eln.calcCondition1.IsNotNull()
                        ? eln.calcCondition1.GetXmlEnumValue<CalcConditionType>()
                        : 0),
                    CALC_CONDITION1Specified = true,
                    CALC_CONDITION2 = (CalcConditionType?)(eln.calcCondition2.IsNotNull()
                        ? eln.calcCondition2.GetXmlEnumValue<CalcConditionType>()
                        : 0),
                    CALC_CONDITION2Specified = true,
                    CALC_CONDITION3 = (CalcConditionType?)(eln.calcCondition3.IsNotNull()
                        ? eln.calcCondition3.GetXmlEnumValue<CalcConditionType>()
                        : 0),
                    CALC_CONDITION3Specified = true,
                    FORM1_DT = eln.form1DtSpecified ? eln.form1Dt.ToString("yyyy-MM-dd") : null,
                    EMPL_PAYMENT = eln.emplPayment.ToString(new CultureInfo("en-US")),
                    PRIBEVIO_PAYMENT = eln.pribevioPayment.ToString(new CultureInfo("en-US")),
                    PAYMENT =  eln.payment.ToString(new CultureInfo("en-US")),
                    LIVE_COND =  null,

                    OWNER_FLAG = ROWSETROWOWNER_FLAG.Item1,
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

                    EMPL_INN =connection.Company.InnString,
                    EMPL_KPP =requestKppEventArg.Kpp,
                    EMPL_OGRN =connection.Company.OgrnString,

                    MSE_INVALID_GROUPSpecified = eln.mseInvalidGroupSpecified,



                }
            };

            // regInfo is the registry that is edited below and then serialized.
            var regInfo = rowSet;

            // row is the array element itself, since ROWSETROW members are assigned through
            // First() later, so edits made through row reach the serialized output.
            var row = regInfo.ROW.First();

            // Both caregiver slots get empty strings and relation code Item0 with Specified set to
            // true. This way the fields are present even when the record has no caregiver data.
            row.SERV1_AGE = string.Empty;
            row.SERV1_MM = string.Empty;
            row.SERV1_RELATION_CODE = RelationCodeType.Item0;
            row.SERV1_RELATION_CODESpecified = true;
            row.SERV1_FIO = string.Empty;
            row.SERV2_AGE = string.Empty;
            row.SERV2_MM = string.Empty;
            row.SERV2_RELATION_CODE = RelationCodeType.Item0;
            row.SERV2_RELATION_CODESpecified = true;
            row.SERV2_FIO = string.Empty;

            // A null or empty servData list leaves both caregiver slots at the defaults set above.
            if (eln.servData != null && eln.servData.Any())
            {
                // The first entry fills slot 1. Its full name is joined with single spaces, so
                // parts A, B and C give "A B C", and a null part leaves a doubled or trailing
                // space.
                var firstData = eln.servData.First();
                row.SERV1_AGE = firstData.servAge.ToString();
                row.SERV1_MM = firstData.servMm.ToString();
                row.SERV1_FIO = $"{firstData.surname} {firstData.name} {firstData.patronymic}";
                // The relation code is overwritten only when present; otherwise slot 1 keeps
                // Item0.
                if (firstData.servRelationCode.IsNotNull())
                {
                    row.SERV1_RELATION_CODE =
                        firstData.servRelationCode.GetXmlEnumValue<RelationCodeType>();
                }
                // Slot 2 takes the first entry whose surname, name or patronymic differs from the
                // first entry, using a case-sensitive comparison. For entries X, X and Y, slot 2
                // gets Y, and any further distinct people are ignored.
                var secondData =
                    eln.servData.FirstOrDefault(
                        d =>
                            d.surname != firstData.surname ||
                            d.name != firstData.name || d.patronymic != firstData.patronymic);
                // When every entry repeats the first person, slot 2 keeps its empty defaults.
                if (secondData != null)
                {
                    row.SERV2_AGE = secondData.servAge.ToString();
                    row.SERV2_MM = secondData.servMm.ToString();
                    row.SERV2_FIO = $"{secondData.surname} {secondData.name} {secondData.patronymic}";
                    if (secondData.servRelationCode.IsNotNull())
                    {
                        row.SERV2_RELATION_CODE =
                            secondData.servRelationCode.GetXmlEnumValue<RelationCodeType>();
                    }
                }
            }

            // MSE_INVALID_GROUPSpecified was copied from the record in the initializer, so the
            // group is parsed from the text form of eln.mseInvalidGroup only when the record marks
            // it as present.
            if (row.MSE_INVALID_GROUPSpecified)
            {
                row.MSE_INVALID_GROUP =
                    eln.mseInvalidGroup.ToString().GetXmlEnumValue<ROWSETROWMSE_INVALID_GROUP>();
            }

            // An 11-character SNILS is reformatted for the directory lookup, so "12345678901"
            // becomes "123-456-789 01". Other lengths are passed unchanged, as is an 11-character
            // value that is not all digits, since the pattern then does not match. Only the first
            // directory match is used.
            var personInfo = _workersDictionary.GetWorkersInfo(new WorkersDictionaryQueryParam
            {
                Snils = eln.snils.Length != 11 ? eln.snils : Regex.Replace(eln.snils, @"(\d{3})(\d{3})(\d{3})(\d{2})", "$1-$2-$3 $4")
            }).FirstOrDefault();

            // With no directory match, the row keeps the record's gender and empty addresses, and
            // the ID, residency and phone fields stay unset.
            if (personInfo.IsNotNull())
            {
                var roWsetROW = regInfo.ROW.FirstOrDefault();

                // The directory gender replaces the value taken from the record. The two mappings
                // run in the same direction: record gender 0 gives Item0, and a directory Male
                // gives Item0. Compare both mappings before changing either one.
                roWsetROW.GENDER = personInfo.Gender == Gender.Male ? ROWSETROWGENDER.Item0 : ROWSETROWGENDER.Item1;
                // RESIDENT_FLAG is the numeric value of the Status enum as text; for example, a
                // status with value 1 gives "1".
                roWsetROW.RESIDENT_FLAG = ((int)personInfo.Status).ToString();

                // ID_TYPE is assigned only when the directory has a document type code; otherwise
                // it keeps its default.
                if (personInfo.IdDoc_DocumentTypeCode.IsNotNull())
                {
                    roWsetROW.ID_TYPE = personInfo.IdDoc_DocumentTypeCode.GetXmlEnumValue<IdType>();
                }

                roWsetROW.RESIDENT_CODE = personInfo.CitizenshipCode;

                // For document type code "21", the two series parts and the number are separated
                // by spaces, so "12", "34" and "567890" give "12 34 567890". Any other code
                // concatenates them into "1234567890", and a null part contributes nothing.
                if (personInfo.IdDoc_DocumentTypeCode == "21")
                {
                    roWsetROW.ID_NO = personInfo.IdDoc_SeriesPart1 + " " + personInfo.IdDoc_SeriesPart2 + " " + personInfo.IdDoc_SerialNumber;
                }
                else
                {
                    roWsetROW.ID_NO = personInfo.IdDoc_SeriesPart1 + personInfo.IdDoc_SeriesPart2 + personInfo.IdDoc_SerialNumber;
                }

                // PERSON_PHONE is left untouched when the directory has no personal phone number.
                if (personInfo.PersonalPhoneNumber.IsNotNull())
                {
                    roWsetROW.PERSON_PHONE = personInfo.PersonalPhoneNumber;
                }
                // ID_DT becomes null when the directory has no receipt date.
                roWsetROW.ID_DT = personInfo.IdDoc_ReceiptDate?.ToString("yyyy-MM-dd");
                roWsetROW.ID_DEPT = personInfo.IdDoc_GivenOutDepartmentName;


                // The registration address (RegAdr) fills the ADDR2 fields and the actual address
                // (RealAdr) below fills the ADDR fields. Each missing part becomes an empty string
                // rather than null.
                roWsetROW.ADDR2_GUID = personInfo.RegAdr_GUID.ToString();
                roWsetROW.ADDR2_A1 = personInfo.RegAdr_Region?.ToString() ?? string.Empty;
                roWsetROW.POST_INDEX2 = personInfo.RegAdr_Postcode?.ToString() ?? string.Empty;
                roWsetROW.ADDR2_A2 = personInfo.RegAdr_District?.ToString() ?? string.Empty;
                roWsetROW.ADDR2_A3 = personInfo.RegAdr_City?.ToString() ?? string.Empty;
                roWsetROW.ADDR2_A4 = personInfo.RegAdr_InhabitedLocality?.ToString() ?? string.Empty;
                roWsetROW.ADDR2_A5 = personInfo.RegAdr_Street?.ToString() ?? string.Empty;
                roWsetROW.ADDR2_HOUSE = personInfo.RegAdr_House?.ToString() ?? string.Empty;
                roWsetROW.ADDR2_BUILDING = personInfo.RegAdr_Housing?.ToString() ?? string.Empty;
                roWsetROW.ADDR2_FLAT = personInfo.RegAdr_Apartment?.ToString() ?? string.Empty;

                roWsetROW.ADDR_GUID = personInfo.RealAdr_GUID.ToString();
                roWsetROW.ADDR_A1 = personInfo.RealAdr_Region?.ToString() ?? string.Empty;
                roWsetROW.POST_INDEX = personInfo.RealAdr_Postcode?.ToString() ?? string.Empty;
                roWsetROW.ADDR_A2 = personInfo.RealAdr_District?.ToString() ?? string.Empty;
                roWsetROW.ADDR_A3 = personInfo.RealAdr_City?.ToString() ?? string.Empty;
                roWsetROW.ADDR_A4 = personInfo.RealAdr_InhabitedLocality?.ToString() ?? string.Empty;
                roWsetROW.ADDR_A5 = personInfo.RealAdr_Street?.ToString() ?? string.Empty;
                roWsetROW.ADDR_HOUSE = personInfo.RealAdr_House?.ToString() ?? string.Empty;
                roWsetROW.ADDR_BUILDING = personInfo.RealAdr_Housing?.ToString() ?? string.Empty;
                roWsetROW.ADDR_FLAT = personInfo.RealAdr_Apartment?.ToString() ?? string.Empty;
            }

            // BATCH_NO is set last, from the file name built from the daily exchange count, so the
            // batch number and the file name always match.
            regInfo.ROW.First().BATCH_NO = document.FileName;

            //Кладем это в Content
            document.Content.Position = 0;
            // The stream is truncated before writing so no bytes from earlier content remain past
            // the new XML. It is rewound afterwards so the caller reads from the start, which
            // requires a seekable stream.
            document.Content.SetLength(0);
            new XmlSerializer(typeof(ROWSET)).Serialize(document.Content, regInfo);
            document.Content.Position = 0;
            return document;
        }

        /// <summary>
        /// Maps six form types in declaration order to DOC_TYPE Item0 through Item5. Any other form
        /// type throws, which aborts CreateDoc while the row is being built.
        /// </summary>
        private ROWSETROWDOC_TYPE GetRowSetDocType(FormType formType)
        {
            switch (formType)
            {
                case FormType.ReestrTemporaryDisability:
                    return ROWSETROWDOC_TYPE.Item0;
                case FormType.Reg_Rson_21_July:
                    return ROWSETROWDOC_TYPE.Item1;
                case FormType.Reg_Rson_Kapremont:
                    return ROWSETROWDOC_TYPE.Item2;
                case FormType.Reg_Rson_Usinvalid_2017:
                    return ROWSETROWDOC_TYPE.Item3;
                case FormType.Reg_Rson_HiMak:
                    return ROWSETROWDOC_TYPE.Item4;
                case FormType.Reg_Rson_Novoe_Nachisl_Mina:
                    return ROWSETROWDOC_TYPE.Item5;
                default:
                    // The exception message names the form type that has no mapping.
                    throw new NotImplementedException($"Неизвестный тип документа {formType}");
            }
        }
    }
}
