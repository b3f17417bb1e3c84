/*
 * Builds one XML registry file from a set of disability sheets. Each sheet's Content stream is
 * deserialized as a ROW, copied field by field into a new ROW and collected in input order. The
 * rows are then placed into an Envelope whose REQUEST_ID comes from the target file name, and the
 * envelope is serialized as UTF-8 XML to filePath. Progress is reported before and after each
 * sheet and once at the end. A missing or empty content stream throws before anything is written,
 * so this method leaves no file behind in that case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DocumentObjectMode.ELN;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Work
{
    public class DisabiltySheet_1_00_Exporter : IDisabiltySheetExporter
    {
        #region IDisabiltySheetExporter implementation

        /// <summary>
        /// disabiltySheets is enumerated once. An empty sequence still writes a file, holding an
        /// envelope with an empty OUT_ROWSET.
        /// </summary>
        public void Export(string filePath, IEnumerable<IDisabiltySheet> disabiltySheets, IProgressReport progress)
        {
            // The envelope is created first with an empty row array, which is replaced once all
            // sheets have been read.
            var envelope = CreateObjectModelForExportEln(filePath);
            IList<ROW> rowSet = new List<ROW>();
            foreach (var disabiltySheet in disabiltySheets)
            {
                progress.ReportProgress(string.Format("Добавление ЭЛН №{0} в реестр.", disabiltySheet.Number));
                // The null check runs first so Length is never read on a null stream. An empty
                // stream cannot hold a ROW, so it stops the whole export.
                if (disabiltySheet.Content.IsNull() || disabiltySheet.Content.Length == 0)
                {
                    throw new Exception("Не удалось получить содержимое файла.");
                }

                // Deserialize reads from the current position, so the stream is rewound in case it
                // was read before.
                disabiltySheet.Content.Position = 0;
                // The XmlSerializer(Type) constructor caches its generated serializer per type, so
                // creating one for each sheet does not regenerate code each time.
                var disabiltySheetEntity = (ROW)new XmlSerializer(typeof(ROW)).Deserialize(disabiltySheet.Content);
                // Rewinding again leaves Content at its start for whoever reads the sheet's stream
                // next.
                disabiltySheet.Content.Position = 0;
                // Only the properties listed here reach the export, so a ROW member missing from
                // this list is written with its default value even if the source had one. Each
                // Specified flag is copied with its value, because XmlSerializer writes an
                // optional value only when its Specified flag is true. EMPL_FLAG is the only value
                // changed: a sheet with no EMPL_FLAG exports 1, while a sheet with 0 keeps 0.
                rowSet.Add(
                    new ROW
                        {
                            APPROVE1 = disabiltySheetEntity.APPROVE1,
                            APPROVE2 = disabiltySheetEntity.APPROVE2,
                            BASE_AVG_DAILY_SAL = disabiltySheetEntity.BASE_AVG_DAILY_SAL,
                            BASE_AVG_DAILY_SALSpecified = disabiltySheetEntity.BASE_AVG_DAILY_SALSpecified,
                            BASE_AVG_SAL = disabiltySheetEntity.BASE_AVG_SAL,
                            BASE_AVG_SALSpecified = disabiltySheetEntity.BASE_AVG_SALSpecified,
                            CALC_CONDITION1 = disabiltySheetEntity.CALC_CONDITION1,
                            CALC_CONDITION2 = disabiltySheetEntity.CALC_CONDITION2,
                            CALC_CONDITION3 = disabiltySheetEntity.CALC_CONDITION3,
                            CALC_CONDITION4 = disabiltySheetEntity.CALC_CONDITION4,
                            CORRECTION_NOTE = disabiltySheetEntity.CORRECTION_NOTE,
                            CORRECTION_REASON = disabiltySheetEntity.CORRECTION_REASON,
                            DT1_LN = disabiltySheetEntity.DT1_LN,
                            DT2_LN = disabiltySheetEntity.DT2_LN,
                            EMPLOYER = disabiltySheetEntity.EMPLOYER,
                            EMPL_FLAG = disabiltySheetEntity.EMPL_FLAG ?? 1,
                            EMPL_PARENT_NO = disabiltySheetEntity.EMPL_PARENT_NO,
                            EMPL_PAYMENT = disabiltySheetEntity.EMPL_PAYMENT,
                            EMPL_PAYMENTSpecified = disabiltySheetEntity.EMPL_PAYMENTSpecified,
                            EMPL_REG_NO = disabiltySheetEntity.EMPL_REG_NO,
                            EMPL_REG_NO2 = disabiltySheetEntity.EMPL_REG_NO2,
                            FORM1_DT = disabiltySheetEntity.FORM1_DT,
                            PRIBEVIO_PAYMENT = disabiltySheetEntity.PRIBEVIO_PAYMENT,
                            PRIBEVIO_PAYMENTSpecified = disabiltySheetEntity.PRIBEVIO_PAYMENTSpecified,
                            INN_PERSON = disabiltySheetEntity.INN_PERSON,
                            INSUR_MM = disabiltySheetEntity.INSUR_MM,
                            INSUR_YY = disabiltySheetEntity.INSUR_YY,
                            LN_CODE = disabiltySheetEntity.LN_CODE,
                            LN_HASH = disabiltySheetEntity.LN_HASH,
                            NOT_INSUR_MM = disabiltySheetEntity.NOT_INSUR_MM,
                            NOT_INSUR_YY = disabiltySheetEntity.NOT_INSUR_YY,
                            PAYMENT = disabiltySheetEntity.PAYMENT,
                            PAYMENTSpecified = disabiltySheetEntity.PAYMENTSpecified,
                            RETURN_DATE_EMPL = disabiltySheetEntity.RETURN_DATE_EMPL,
                            SNILS = disabiltySheetEntity.SNILS,
                            BIRTHDAY = disabiltySheetEntity.BIRTHDAY,
                            VOUCHER_OGRN = disabiltySheetEntity.VOUCHER_OGRN,
                            BOZ_FLAG = disabiltySheetEntity.BOZ_FLAG,
                            DATE1 = disabiltySheetEntity.DATE1,
                            DATE2 = disabiltySheetEntity.DATE2,
                            DUPLICATE_FLAG = disabiltySheetEntity.DUPLICATE_FLAG,
                            GENDER = disabiltySheetEntity.GENDER,
                            HOSPITAL_BREACH = disabiltySheetEntity.HOSPITAL_BREACH,
                            HOSPITAL_DT1 = disabiltySheetEntity.HOSPITAL_DT1,
                            SERV2_AGE = disabiltySheetEntity.SERV2_AGE,
                            HOSPITAL_DT2 = disabiltySheetEntity.HOSPITAL_DT2,
                            LN_DATE = disabiltySheetEntity.LN_DATE,
                            LN_RESULT = disabiltySheetEntity.LN_RESULT,
                            LN_STATE = disabiltySheetEntity.LN_STATE,
                            LPU_ADDRESS = disabiltySheetEntity.LPU_ADDRESS,
                            LPU_EMPLOYER = disabiltySheetEntity.LPU_EMPLOYER,
                            LPU_EMPL_FLAG = disabiltySheetEntity.LPU_EMPL_FLAG,
                            LPU_NAME = disabiltySheetEntity.LPU_NAME,
                            LPU_OGRN = disabiltySheetEntity.LPU_OGRN,
                            MSE_DT1 = disabiltySheetEntity.MSE_DT1,
                            MSE_DT2 = disabiltySheetEntity.MSE_DT2,
                            MSE_DT3 = disabiltySheetEntity.MSE_DT3,
                            MSE_INVALID_GROUP = disabiltySheetEntity.MSE_INVALID_GROUP,
                            NAME = disabiltySheetEntity.NAME,
                            PARENT_CODE = disabiltySheetEntity.PARENT_CODE,
                            PATRONIMIC = disabiltySheetEntity.PATRONIMIC,
                            PREGN12W_FLAG = disabiltySheetEntity.PREGN12W_FLAG,
                            PREV_LN_CODE = disabiltySheetEntity.PREV_LN_CODE,
                            PRIMARY_FLAG = disabiltySheetEntity.PRIMARY_FLAG,
                            REASON1 = disabiltySheetEntity.REASON1,
                            REASON2 = disabiltySheetEntity.REASON2,
                            REASON3 = disabiltySheetEntity.REASON3,
                            SERV1_AGE = disabiltySheetEntity.SERV1_AGE,
                            SERV1_FIO = disabiltySheetEntity.SERV1_FIO,
                            SERV1_MM = disabiltySheetEntity.SERV1_MM,
                            SERV1_RELATION_CODE = disabiltySheetEntity.SERV1_RELATION_CODE,
                            SERV2_FIO = disabiltySheetEntity.SERV2_FIO,
                            SERV2_MM = disabiltySheetEntity.SERV2_MM,
                            SERV2_RELATION_CODE = disabiltySheetEntity.SERV2_RELATION_CODE,
                            SURNAME = disabiltySheetEntity.SURNAME,
                            TREAT_PERIODS = disabiltySheetEntity.TREAT_PERIODS,
                            VOUCHER_NO = disabiltySheetEntity.VOUCHER_NO
                        });
                // This message is reported only after the row has been added, so a failure in
                // deserialization shows only the earlier "adding" message for that sheet.
                progress.ReportProgress(string.Format("ЭЛН №{0} успешно добавлен в реестр.", disabiltySheet.Number));
            }

            // Assigning the array replaces the empty placeholder, and the rows keep the order in
            // which the sheets were enumerated.
            envelope.Body.
                getLNDataResponse.
                FileOperationsLnUserGetPrivateLNDataOut.
                DATA.
                OUT_ROWSET = rowSet.ToArray();

            // Mapping an empty prefix to an empty namespace stops XmlSerializer from adding its
            // default xsi and xsd declarations to the root element.
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            using (var mesStream = new MemoryStream())
            {
                // The writer is disposed before mesStream is read, which flushes all buffered XML
                // into the stream. Encoding.UTF8 includes a byte-order mark, which the writer
                // emits at the start.
                using (var writer = XmlWriter.Create(mesStream, new XmlWriterSettings { Encoding = Encoding.UTF8 }))
                {
                    new XmlSerializer(typeof(Envelope)).Serialize(writer, envelope, ns);
                }

                // File.WriteAllBytes creates filePath, or overwrites it if it already exists.
                File.WriteAllBytes(filePath, mesStream.ReadAllBytes());
            }

            progress.ReportProgress("Экспорт ЭЛН в виде реестра успешно завершен.");
        }
        #endregion
        #region Private methods

        /// <summary>
        /// Only the bare file name goes into REQUEST_ID, so a path ending in 123.xml gives 123.
        /// </summary>
        private Envelope CreateObjectModelForExportEln(string fileName)
        {
            return
                new Envelope
                {
                    Body =
                        new EnvelopeBody
                        {
                            getLNDataResponse =
                                new getPrivateLNDataResponse
                                {
                                    FileOperationsLnUserGetPrivateLNDataOut =
                                        new FileOperationsLnUser_getLNData_Out
                                        {
                                            REQUEST_ID = Path.GetFileNameWithoutExtension(fileName),
                                            DATA = new DATA
                                            {
                                                OUT_ROWSET = new ROW[] {}
                                            }
                                        }
                                }
                        }
                };
        }
        #endregion
    }
}
