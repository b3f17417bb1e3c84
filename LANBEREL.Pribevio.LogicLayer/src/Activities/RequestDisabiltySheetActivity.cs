/*
 * Requests a single ЭЛН from the FSS server by number and SNILS through a given connection, and
 * stores it locally. A read-only scope first checks whether a sheet with that number already
 * exists under the connection, and the request is refused unless that sheet may be requested
 * again. The server response has its empty employer fields filled from the connection's company
 * data. The response is then written into the existing or a new sheet inside a separate read-write
 * scope.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Pribevio.Repository.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.LogicLayer.Factories;
using LANBEREL.Pribevio.DocumentObjectMode.ELN_2_00;
using LANBEREL.Repository;
#endregion

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
    /// <summary>
    /// Activity для запроса ЭЛН с сервера ФСС.
    /// </summary>
    public class RequestDisabiltySheetActivity : Activity
    {
        // Подключение, через которое запрашивается ЭЛН с сервера ФСС
        private readonly IConnection _connection;
        // СНИЛС застрахованного
        private readonly string _snils;
        // Номер ЭЛН
        private readonly string _disabiltySheetNumber;

        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioUoWService _uowService;
        private readonly IDisabiltySheetService _disabiltySheetService;
        private readonly IDisabiltySheetInfoFactory _disabiltySheetInfoFactory;

        public RequestDisabiltySheetActivity(IConnection connection, string snils, string disabiltySheetNumber,
            IPribevioDalFacade dalFacade, IPribevioUoWService uowService, IDisabiltySheetService disabiltySheetService, 
            IDisabiltySheetInfoFactory disabiltySheetInfoFactory)
        {
            _connection = connection;
            _snils = snils;
            _disabiltySheetNumber = disabiltySheetNumber;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _disabiltySheetService = disabiltySheetService;
            _disabiltySheetInfoFactory = disabiltySheetInfoFactory;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress(string.Format("Формирование запроса ЭЛН {0} с сервера ФСС...", _disabiltySheetNumber));
            IDisabiltySheet disabiltySheet;
            // The existing sheet is loaded with its content, because CanRequestAgain reads the
            // state from the stored document.
            using (_uowService.GetReadonlyScope())
            {
                disabiltySheet =
                    _dalFacade.Repositories.DisabiltySheetRepository.Query(
                        new DisabiltySheetQueryParam
                        {
                            RelatedConnections = new List<IConnection> { _connection },
                            Number = _disabiltySheetNumber
                        }, _dalFacade.Includes.DisabiltyIncludesSet.LoadContent).FirstOrDefault();

                // An existing sheet blocks the request unless CanRequestAgain allows it. A sheet
                // that does not exist never blocks it.
                if (disabiltySheet.IsNotNull() && !CanRequestAgain(disabiltySheet))
                    throw new Exception(string.Format("ЭЛН с номером {0} уже получен.", _disabiltySheetNumber));
            }

            // The server is queried outside any unit-of-work scope, between the read-only check
            // and the write.
            var elnData = _disabiltySheetService.GetDisabiltySheetFromPribevio(_disabiltySheetNumber, _snils, _connection, progress);

            // This runs before serialization, so the stored XML contains the filled-in employer
            // details.
            UpdateDisabiltySheetFromCompanyInfo(elnData);

            progress.ReportProgress("Сохранение ЭЛН...");
            using (var readWriteScope = _uowService.GetReadWriteScope(false))
            {
                // A re-requested sheet keeps its identity and creation date, and only its content
                // and fields are overwritten.
                if (disabiltySheet.IsNotNull())
                {
                    disabiltySheet.Content.SetLength(0);
                    disabiltySheet.Content.Position = 0;
                }
                else
                {
                    disabiltySheet = _dalFacade.Repositories.DisabiltySheetRepository.CreateNew().SetConnection(_connection).Done();
                    disabiltySheet.CreateDate = DateTime.Now;
                }

                disabiltySheet.IssueDate = elnData.lnDate;
                disabiltySheet.Number = elnData.lnCode;
                disabiltySheet.StartDate = elnData.treatPeriods?.Min(t => t.treatPeriod != null ? (DateTime?)t.treatPeriod.treatDt1 : null);
                disabiltySheet.EndDate = elnData.treatPeriods?.Max(t => t.treatPeriod != null ? (DateTime?)t.treatPeriod.treatDt2 : null);
                disabiltySheet.State = DisabiltySheetHelper.GetDisabiltySheetState(elnData.lnState);
                disabiltySheet.WorkerSnils = elnData.snils;
                disabiltySheet.WorkerName = new LANBEREL.Repository.FioEntity(elnData.surname,
                                                                         elnData.name, elnData.patronymic);
                // The response is serialized into Content after the employer fields are filled,
                // and Position is reset so the next reader starts at the beginning.
                new XmlSerializer(typeof(ResponseRow)).Serialize(disabiltySheet.Content, elnData);
                disabiltySheet.Version = "2.00";
                disabiltySheet.Content.Position = 0;

                _dalFacade.Repositories.DisabiltySheetRepository.Save(disabiltySheet);
                readWriteScope.Commit();
            }
            progress.ReportProgress(string.Format("ЭЛН {0} успешно получен.", _disabiltySheetNumber));
        }

        /// <summary>
        /// Only fields that are null, empty or whitespace are replaced, so any value sent by the
        /// server takes precedence over the company data.
        /// </summary>
        private void UpdateDisabiltySheetFromCompanyInfo(ResponseRow elnData)
        {
            if (string.IsNullOrWhiteSpace(elnData.employer))
                elnData.employer = _connection.Company.CompanyShortName;
            if (string.IsNullOrWhiteSpace(elnData.emplRegNo))
                elnData.emplRegNo = _connection.RegNumber;
            if (string.IsNullOrWhiteSpace(elnData.emplParentNo))
                elnData.emplParentNo = _connection.Company.Codes.SubordinationCode;
            if (string.IsNullOrWhiteSpace(elnData.approve1))
                elnData.approve1 = _connection.Company.CeoName;
            if (string.IsNullOrWhiteSpace(elnData.approve2))
                elnData.approve2 = _connection.Company.HeadAccountantName;
        }

        private bool CanRequestAgain(IDisabiltySheet disabiltySheet)
        {
            // A sheet whose local state is Canceled may always be fetched again, without reading
            // its stored content.
            if (disabiltySheet.State == DisabiltySheetState.Canceled)
                return true;

            // Otherwise the state comes from the stored document through the info factory. A
            // repeat request is allowed only for the Void, RepeatedIncapacitance,
            // TemporarilyInvalid and ShiftCareOfChild states.
            DisabiltySheetState dsFromPribevioState =
                    DisabiltySheetHelper.GetDisabiltySheetState(_disabiltySheetInfoFactory.Create(disabiltySheet).State);
                return dsFromPribevioState == DisabiltySheetState.Void
                            || dsFromPribevioState == DisabiltySheetState.RepeatedIncapacitance
                            || dsFromPribevioState == DisabiltySheetState.TemporarilyInvalid
                            || dsFromPribevioState == DisabiltySheetState.ShiftCareOfChild;
        }
    }
}
