/*
 * Sends a batch of stored ЭЛН to the FSS server and writes back the returned states. The worker
 * import activity runs first, and if it halts, this activity halts too without sending anything.
 * After the service sends the sheets and returns one info row per sheet, each sheet's state and
 * stored XML are updated and saved. All sheets are committed together in a single read-write
 * scope.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DocumentObjectMode.ELN_2_00;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Repository.Utility;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Utility.Extensions;
using GostCryptography.Services;
using LANBEREL.Pribevio.LogicLayer.Update;
using LANBEREL.Pribevio.DocumentObjectMode;
using LANBEREL.Pribevio.Repository.Enums;

#endregion

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
    public class SendDisabiltySheetActivity : Activity
    {
        private readonly IEnumerable<IDisabiltySheet> _disabiltySheetsToSend;
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioUoWService _uowService;
        private readonly ILoggerFacade _logger;
        private readonly IDisabiltySheetService _disabiltySheetService;
        protected readonly ICryptStrategyFactory _cryptStrategyFactory;
        protected readonly IUpdateClientFactory _updatePribevioClientFactory;
        private readonly IActivity _disabiltySheetImportOfWorkersActivity;

        public SendDisabiltySheetActivity(IEnumerable<IDisabiltySheet> disabiltySheetsToSend, IPribevioDalFacade dalFacade,
            IPribevioUoWService uowService, ILoggerFacade logger, ICryptStrategyFactory cryptStrategyFactory, 
            IUpdateClientFactory updatePribevioClientFactory, IActivity disabiltySheetImportOfWorkersActivity, 
            IDisabiltySheetService disabiltySheetService)
        {
            _disabiltySheetsToSend = disabiltySheetsToSend;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _logger = logger;
            _cryptStrategyFactory = cryptStrategyFactory;
            _updatePribevioClientFactory = updatePribevioClientFactory;
            _disabiltySheetService = disabiltySheetService;
            _disabiltySheetImportOfWorkersActivity = disabiltySheetImportOfWorkersActivity;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // Every sheet must have the same Version as the first one. For example, a batch
            // containing both "2.00" and another version is rejected before anything is sent.
            if (!(_disabiltySheetsToSend.All(t => t.Version == _disabiltySheetsToSend.First().Version)))
            {
                throw new Exception("Пакетная отправка ЭЛН, содержащая различные версии, невозможна");
            }
         
            // The worker import runs with the same progress report, and sending happens only if it
            // finishes without halting.
            _disabiltySheetImportOfWorkersActivity.Run(progress);
            if (_disabiltySheetImportOfWorkersActivity.IsHalted)
            {
                Halt();
                return;
            }

            IEnumerable<InfoInfoRow> infos = _disabiltySheetService.SendDisabiltySheetsToPribevio(_disabiltySheetsToSend, progress);

            using (var uow = _uowService.GetReadWriteScope(false))
            {
                foreach (IDisabiltySheet disabiltySheetToSend in _disabiltySheetsToSend)
                {
                    // The server response is matched to a sheet by its number.
                    InfoInfoRow info = infos.FirstOrDefault(e => e.lnCode == disabiltySheetToSend.Number);
                    // A non-empty lnState from the matching response is used even when that
                    // response also reports errors. With no match, or an empty state, the sheet is
                    // marked Completed.
                    disabiltySheetToSend.State = info.IsNotNull() && info.lnState.IsNotNullEmpty() ? DisabiltySheetHelper.GetDisabiltySheetState(info.lnState) : DisabiltySheetState.Completed;

                    disabiltySheetToSend.Content.Position = 0;

                    // The stored XML is read from the start, so the position is reset first.
                    var eln = (ResponseRow)new XmlSerializer(typeof(ResponseRow)).Deserialize(disabiltySheetToSend.Content);

                    // The lnState inside the stored document is changed only for a matching
                    // response without errors. Otherwise the document is written back unchanged.
                    if (info.IsNotNull() && info.errors.IsNullEmpty())
                    {
                        eln.lnState = info.lnState;
                    }
                    // The stream is truncated before re-serializing, so no trailing bytes from the
                    // old XML remain.
                    disabiltySheetToSend.Content.Position = 0;
                    disabiltySheetToSend.Content.SetLength(0);
                    new XmlSerializer(typeof (ResponseRow)).Serialize(disabiltySheetToSend.Content, eln);
                    disabiltySheetToSend.Content.Position = 0;

                    _dalFacade.Repositories.DisabiltySheetRepository.Save(disabiltySheetToSend);
                }
                // One commit covers the whole batch, so an exception while processing any sheet
                // leaves every sheet in the batch uncommitted.
                uow.Commit();
            }

            // Only responses without errors are counted as sent, and nothing is reported when that
            // count is zero.
            int infosCount = infos.Count(s => s.errors.IsNullEmpty());
            if (infosCount > 0)
                progress.ReportProgress(string.Format("Успешно отправленых ЭЛН: {0}", infosCount));
        }

        private void ThrowNotCorrectResponseException(XmlNode responseBody)
        {
            _logger.Log(string.Format("Ошибка отправки ЭЛН: некорректный формат ответа от сервера {0}", responseBody.InnerXml), Category.Exception, Priority.Medium);
            throw new Exception("Ошибка отправки ЭЛН: некорректный формат ответа от сервера");
        }
    }
}
