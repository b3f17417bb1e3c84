using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using TORDALOR.FSGS.LogicLayer.Infrastructure;
using LANBEREL.Fsgs.Repository.Infrastructure;
using LANBEREL.Fsgs.LogicLayer.Entities.DocumentExchangeFile;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.Repository.Enums;


namespace LANBEREL.Fsgs.LogicLayer.Infrastructure.Managers
{
    /// <summary>
    /// Builds the combined accounting file, its name and the report details for the accounting type
    /// B.
    /// </summary>
    public class AccountantReportManager
    {
        /// <summary>
        /// Кодировка xml-файла, из которого формируется сводный файл бухгалтерской отчетности
        /// </summary>
        public static readonly Encoding XmlEncoding = Encodings.Windows1251;


        /// <summary>
        /// Производит фомирование сводного файла бухгалтерской отчетности
        /// </summary>
        /// <param name="files">Файлы, из которых формируется сводный файл бухгалтерской отчетности</param>
        /// <param name="output">Поток для записи сформированного сводного файла</param>
        public void CreateStatBuhFile(IEnumerable<AccountantFile> files, Stream output)
        {
            // CloseOutput is false, so the caller's stream stays open after the writer is
            // disposed.
            using (XmlWriter writer = XmlWriter.Create(output, GetSettings()))
            {
                writer.WriteStartDocument();
                // Each input file adds its top element as a child of this root.
                writer.WriteStartElement("БухСтатОтч");

                foreach (var file in files)
                {
                    using (var stream = file.GetStream())
                    using (var reader = XmlReader.Create(stream))
                    {
                        // These three reads are meant to skip the declaration and whitespace so
                        // the reader sits on the root element. An input laid out differently would
                        // copy the wrong node.
                        reader.Read();
                        reader.Read();
                        reader.Read();
                        // Copies the current node and everything under it, then moves the reader
                        // past it.
                        writer.WriteNode(reader, false);
                    }
                }

                // Closes all open elements, including the root.
                writer.WriteEndDocument();
            }
        }

        private XmlWriterSettings GetSettings()
        {
            return new XmlWriterSettings
                       {
                           Encoding = XmlEncoding,
                           CloseOutput = false
                       };
        }

        /// <summary>
        /// Метод для генерации имени файла 
        /// </summary>
        /// <param name="connection">Информация о подключении к ФСГС</param>
        /// <returns>Новое имя файла</returns>
        public string GenerateNewFileName(IConnection connection)
        {
            var dept = connection.Department;

            // "{0}" appears twice, so RegNumber fills both positions. The date is yyyyMMdd,
            // followed by a new uuid.
            return "SO_BUH_{0}_{0}_{1}_{2}_{3}.xml".SetParams(dept.RegNumber,
                                                              connection.Company.InnString,
                                                              GetFormattedDate(),
                                                              Utils.GenerateNewUuid());
        }

        private string GetFormattedDate()
        {
            return DateTime.Now.ToString("yyyyMMdd");
        }

        /// <summary>
        /// Формирует информацию об отчетном документе
        /// </summary>
        /// <param name="report">Отчетный документ</param>
        /// <returns>Информация об отчетном документе</returns>
        public ReportInfo BuildInfo(IDocument report)
        {
            var doc = new DocAccountantFile(report);

            // Number is always "1". Type B marks an accounting report, while the statistical
            // manager uses C.
            return new ReportInfo
           {
               FormIdentifier = doc.Knd,
               FormName = doc.FormName,
               Year = doc.Year,
               PeriodType = doc.PeriodType,
               PeriodNumber = doc.PeriodNumber,
               Number = "1",
               Type = ReportType.Accountant
           };
        }

        /// <summary>
        /// Проверяет файлы бухгалтерской отчетности в соответствии с ФЛК
        /// </summary>
        /// <param name="files">Файлы бухгалтерской отчетности</param>
        /// <exception cref="ReportNameException"/>
        /// <exception cref="ReportVerificationException"/>
        public static void Verify(IEnumerable<AccountantFile> files)
        {
            // Creates a new verifier on each call. Errors come back as the exceptions listed
            // above.
            new AccountantReportVerificator().Verify(files);
        }
    }
}
