/*
 * Imports sick-leave sheets (ЭЛН) from files. Each file is parsed by the sheet service into
 * response rows, and every row is then stored in its own read-write scope, either by updating the
 * sheet with the same number or by creating a new one bound to a resolved connection. A row that
 * lacks key fields is replaced by data fetched from the FSS server with its number and SNILS. A
 * failure in one row is reported and logged, and does not stop the other rows. The counters kept
 * across the run feed the progress messages.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DocumentObjectMode.ELN_2_00;
using LANBEREL.Pribevio.LogicLayer.Constants;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Repository.Exceptions;
using LANBEREL.Pribevio.Repository.Utility;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.IO;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Pribevio.Repository.Enums;

#endregion

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
    public class ImportDisabiltySheetActivity : Activity
    {
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioUoWService _uowService;
        private readonly IFileService _fileService;
        private readonly ILoggerFacade _logger;
        private readonly IDisabiltySheetService _disabiltySheetService;
        /// <summary>
        /// Used by GetConnection only when neither the row nor the file name gives a registration
        /// number. It receives the available non-archive connections and may return null, which
        /// makes the row fail.
        /// </summary>
        private Func<IEnumerable<IConnection>, IConnection> _chooseConnectionFunc;
        /// <summary>
        /// Passed on to CreateSheets for each file and not used anywhere else in this class.
        /// </summary>
        protected Func<string, bool> _showConfirmFunc;
        /// <summary>
        /// editedCount, addedCount and the size of errorDisabiltySheets are never reset between
        /// files, so they add up every row handled during one run.
        /// </summary>
        protected int editedCount;
        protected int addedCount;
        private string[] _filePaths;
        /// <summary>
        /// Holds the lnCode of each row whose import threw. This can be null or empty when the row
        /// had no number.
        /// </summary>
        protected ICollection<string> errorDisabiltySheets = new List<string>();

        public ImportDisabiltySheetActivity(IPribevioDalFacade dalFacade, IPribevioUoWService uowService,
                                            IFileService fileService, ILoggerFacade logger, string[] filePaths,
                                            IDisabiltySheetService disabiltySheetService,
                                            Func<IEnumerable<IConnection>, IConnection> chooseConnectionFunc,
                                            Func<string, bool> showConfirmFunc)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _fileService = fileService;
            _filePaths = filePaths;
            _logger = logger;
            _disabiltySheetService = disabiltySheetService;
            _chooseConnectionFunc = chooseConnectionFunc;
            _showConfirmFunc = showConfirmFunc;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // Files are handled in the given order, and each file stream is disposed only after
            // all of its rows are processed.
            foreach (string filePath in _filePaths)
            {
                progress.ReportProgress(string.Format("Импортируем файл {0}", filePath));
                using (Stream fileStream = _fileService.OpenFile(filePath, false))
                {
                    // All rows of a file are parsed before any is stored. This call sits outside
                    // the per-row try, so an exception here ends the whole run rather than a
                    // single row.
                    ICollection<ResponseRow> elnRows = _disabiltySheetService.CreateSheets(fileStream, _showConfirmFunc);

                    foreach (ResponseRow elnRow in elnRows)
                    {
                        try
                        {
                            // The sum of the three counters is the number of rows already
                            // finished, so the next row's ordinal is that sum plus 1. For example,
                            // after 2 added rows and 1 failed row, the next row reports "4 из N".
                            // N is the row count of the current file only.
                            progress.ReportProgress(
                                string.Format("{0}Импорт ЭЛН {1} из {2}", Environment.NewLine,
                                                                       editedCount + addedCount + errorDisabiltySheets.Count +
                                                                       1,
                                                                       elnRows.Count()));
                            // Each row has its own scope, and Commit is reached only after Save.
                            // Any exception before that point leaves the scope uncommitted, and
                            // only that row's changes are lost.
                            using (IUnitOfWorkScope readWriteScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadWrite))
                            {
                                // The row's emplRegNo takes priority. When it is empty, the
                                // registration number is taken from the file name, or the user
                                // chooses the connection.
                                IConnection connection = GetConnection(filePath, elnRow.emplRegNo, _chooseConnectionFunc);
                                if (connection == null)
                                    throw new Exception(string.Format("Отсутствует подключение с регистрационным номером {0}",
                                                                      elnRow.emplRegNo));

                                if (string.IsNullOrEmpty(elnRow.lnCode))
                                    throw new Exception("Отсутствует номер ЭЛН");

                                // The existing sheet is looked up by number alone, with no filter
                                // on connection. A sheet found this way keeps its own connection,
                                // and the resolved connection is used only for the server request.
                                var disabiltySheet =
                                    _dalFacade.Repositories.DisabiltySheetRepository.Query(
                                        new DisabiltySheetQueryParam
                                        {
                                            Number = elnRow.lnCode
                                        }).FirstOrDefault();

                                if (disabiltySheet.IsNotNull())
                                {
                                    progress.ReportProgress(string.Format("ЭЛН с номером {0} существует. Обновим данные.",
                                                                          elnRow.lnCode));
                                    // Any previously stored XML is discarded before
                                    // FillSheetFromRow writes the new content.
                                    disabiltySheet.Content.SetLength(0);
                                    disabiltySheet.Content.Position = 0;
                                    // When the row lacks data, the server is queried with the
                                    // row's SNILS. If the row has no SNILS, the SNILS stored on
                                    // the existing sheet is used instead.
                                    if (IsCompleteRow(elnRow))
                                        FillSheetFromRow(elnRow, disabiltySheet);
                                    else
                                    {
                                        progress.ReportProgress("Получение ЭЛН с сервера ФСС...");
                                        FillSheetFromRow(_disabiltySheetService.GetDisabiltySheetFromPribevio(elnRow.lnCode,
                                            string.IsNullOrEmpty(elnRow.snils) ? disabiltySheet.WorkerSnils : elnRow.snils,
                                            connection, progress), disabiltySheet);
                                    }
                                    editedCount++;
                                }
                                else
                                {
                                    // A new sheet is bound to the resolved connection and stamped
                                    // with the local creation time.
                                    disabiltySheet =
                                        _dalFacade.Repositories.DisabiltySheetRepository.CreateNew()
                                            .SetConnection(connection)
                                            .Done
                                            ();
                                    disabiltySheet.CreateDate = DateTime.Now;

                                    // A new sheet has no stored SNILS to fall back on, so the row
                                    // must carry one. This check applies even to complete rows.
                                    if (string.IsNullOrEmpty(elnRow.snils))
                                        throw new Exception("Отсутствует СНИЛС");

                                    if (IsCompleteRow(elnRow))
                                    {
                                        FillSheetFromRow(elnRow, disabiltySheet);
                                    }
                                    else
                                    {
                                        progress.ReportProgress("Получение ЭЛН с сервера ФСС...");
                                        var elnData = _disabiltySheetService.GetDisabiltySheetFromPribevio(elnRow.lnCode,
                                                                                                      elnRow.snils,
                                                                                                      connection, progress);
                                        FillSheetFromRow(elnData, disabiltySheet);
                                    }

                                    addedCount++;
                                }

                                // Both the update and the create branch end with this save, which
                                // is then committed in the row's scope.
                                _dalFacade.Repositories.DisabiltySheetRepository.Save(disabiltySheet);
                                readWriteScope.Commit();
                            }
                            progress.ReportProgress(string.Format("ЭЛН с номером {0} успешно импортирован.",
                                                                  elnRow.lnCode));
                        }
                        catch (Exception ex)
                        {
                            // The row is counted as an error, its message goes to the progress
                            // report and the full exception goes to the log. The loop then moves
                            // on to the next row.
                            errorDisabiltySheets.Add(elnRow.lnCode);
                            progress.ReportError(ex.Message);
                            _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Определение подключения по регистрационному номеру или имени файла.
        /// Если подключение не определено, оно запрашивается у пользователя
        /// </summary>
        /// <param name="fileName">Имя файла</param>
        /// <param name="regNumber">Регистрационный номер страхователя</param>
        /// <param name="chooseConnectionFunc">Функция выбора подключения, если оно не определено</param>
        /// <returns>Подключение</returns>
        public IConnection GetConnection(string fileName, string regNumber, Func<IEnumerable<IConnection>, IConnection> chooseConnectionFunc)
        {
            // Returns null when no available non-archive connection matches or the chooser returns
            // none. The caller treats null as an error.
            IConnection connection = null;

            if (regNumber.IsNullEmpty())
            {
                // Получим регистрационный номер из имени файла
                Match match = Constants.Constants.DisabiltySheetNamePattern.Match(Path.GetFileNameWithoutExtension(fileName));

                // When the file name matches the pattern, the connection is looked up by the
                // captured RegNumber group. If nothing is found, null is returned and the user is
                // not asked.
                if (match.Success)
                    connection =
                        _dalFacade.Repositories.ConnectionRepository.Query(
                            new PribevioConnectionQueryParam
                            {
                                RegNumber = match.Groups["RegNumber"].Value,
                                IsAvailable = true,
                                ForArchiveCompany = false
                            }).FirstOrDefault
                            ();
                else
                {
                    // Предложим выбрать подключение из доступных
                    var connections = _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam()
                    {
                        IsAvailable = true,
                        ForArchiveCompany = false
                    });

                    // The user is asked only when the file name does not match the pattern.
                    connection = chooseConnectionFunc(connections);
                }
            }
                // Регистрационный номер указан, ищем подключение с регистрационным номером
            else
            {
                connection =
                    _dalFacade.Repositories.ConnectionRepository.Query(
                        new PribevioConnectionQueryParam
                        {
                            RegNumber = regNumber,
                            IsAvailable = true,
                            ForArchiveCompany = false
                        }).FirstOrDefault
                        ();
            }

            return connection;
        }

        /// <summary>
        /// A row counts as complete when it has an issue date other than DateTime.MinValue, at
        /// least one treatment period, a state, a surname and a name. The patronymic and SNILS are
        /// not checked here.
        /// </summary>
        private static bool IsCompleteRow(ResponseRow row)
        {
            return row.lnDate != DateTime.MinValue && row.treatPeriods != null &&
                row.treatPeriods.Any() && !string.IsNullOrEmpty(row.lnState) &&
                !string.IsNullOrEmpty(row.surname) && !string.IsNullOrEmpty(row.name);
        }

        protected void FillSheetFromRow(ResponseRow elnRow, IDisabiltySheet disabiltySheet)
        {
            disabiltySheet.Number = elnRow.lnCode;
            disabiltySheet.IssueDate = elnRow.lnDate;
            // Start is the earliest treatDt1 and end is the latest treatDt2. Entries without a
            // treatPeriod are skipped, because Min and Max on nullable values ignore nulls. For
            // example, periods 01.03–10.03 and 11.03–20.03 give a start of 01.03 and an end of
            // 20.03.
            disabiltySheet.StartDate = elnRow.treatPeriods?.Min(t => t.treatPeriod != null ? (DateTime?)t.treatPeriod.treatDt1 : null);
            disabiltySheet.EndDate = elnRow.treatPeriods?.Max(t => t.treatPeriod != null ? (DateTime?)t.treatPeriod.treatDt2 : null);
            disabiltySheet.State = DisabiltySheetHelper.GetDisabiltySheetState(elnRow.lnState);
            disabiltySheet.WorkerSnils = elnRow.snils;
            disabiltySheet.WorkerName = new FioEntity(elnRow.surname, elnRow.name, elnRow.patronymic);

            // The version label marks the stored content as the ELN 2.00 format.
            // SendDisabiltySheetActivity refuses batches that mix versions.
            disabiltySheet.Version = "2.00";
            disabiltySheet.Content.SetLength(0);
            // The whole row is stored as XML in Content, and the position is rewound so that later
            // readers, such as the send activity's deserializer, start at the beginning.
            new XmlSerializer(typeof(ResponseRow)).Serialize(disabiltySheet.Content, elnRow);
            disabiltySheet.Content.Position = 0;
        }
    }
}
