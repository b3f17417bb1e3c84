/*
 * Updates the post server parameters, or checks whether they need updating, depending on the
 * UpdateMode. Update stores the progress reporter and reports a starting message. It then calls
 * UpdatePostServer, which opens an info client with the primary and alternative host and port from
 * settings and lets that client do the work. Afterwards Update reports a closing message chosen
 * from the mode and the hasUpdates result.
 */
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using TORDALOR.FSGS.DAL.Enums;

namespace LANBEREL.Fsgs.LogicLayer.Services
{
    public class PostServerUpdateService : IPostServerUpdateService
    {
        protected IClientsRepository _clientsRepository;

        protected IFsgsSettingsService _settings;

        /// <summary>
        /// Set at the start of each Update call; UpdatePostServer relies on it already being
        /// assigned.
        /// </summary>
        protected IProgressReport _progress;

        public PostServerUpdateService(IClientsRepository clientsRepository, IFsgsSettingsService settings)
        {
            _clientsRepository = clientsRepository;
            _settings = settings;
        }

        public void Update(IProgressReport progress, UpdateMode updateMode, out HasUpdates hasUpdates)
        {
            _progress = progress;

            if (updateMode == UpdateMode.Update)
                _progress.ReportProgress("Начало обновления параметров сервера.");
            else
                _progress.ReportProgress("Начало проверки обновлений параметров сервера.");

            UpdatePostServer(updateMode, out hasUpdates);

            // In Update mode the success message is reported whatever hasUpdates holds. If the
            // client throws, the exception propagates and no closing message is reported.
            if (updateMode == UpdateMode.Update)
                _progress.ReportProgress("Параметры сервера успешно обновлены.");
            else if (hasUpdates == HasUpdates.Yes)
                _progress.ReportProgress("Требуется обновление параметров сервера.");
            else 
                _progress.ReportProgress("Обновление параметров сервера не требуется.");

        } 

        private void UpdatePostServer(UpdateMode updateMode, out HasUpdates hasUpdates)
        {
            // The using block disposes the client even when Open or the update throws.
            using (var client = _clientsRepository.GetInfoClient(
                                                    _settings.ServerHost,
                                                    _settings.ServerPort,
                                                    _settings.ServerAlternativeHost,
                                                    _settings.ServerAlternativePort))
            {
                _progress.ReportProgress("Соединение с сервером ...");
                client.Open();

                if (updateMode == UpdateMode.Update)
                    _progress.ReportProgress("Обновление параметров сервера...");
                else
                    _progress.ReportProgress("Проверка обновления параметров сервера...");

                // The client receives the whole settings service and assigns hasUpdates, which
                // then flows back out through Update.
                client.UpdatePostServerInfo(_settings, updateMode, out hasUpdates);
            }
        }

    }
}
