/*
 * Refreshes or checks one department record against the server through an info client and reports
 * progress around the operation. Update stores the notifier in a field and reports the start. It
 * then lets UpdateDepartment open a client with the main and alternative host and port and call
 * UpdateDepartmentInfo, and finally reports the end. The hasUpdates result comes straight from
 * that client call.
 */
using TORDALOR.FSGS.DAL.Enums;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.LogicLayer.Entities.Department
{
	public class DepartmentUpdateService : IDepartmentUpdateService
	{
		protected IFsgsSettingsService _settings;
		protected IClientsRepository _clientsRepository;
		/// <summary>
		/// Set on each Update call and used by UpdateDepartment, so the instance keeps the notifier
		/// of its latest call.
		/// </summary>
		protected IProgressReport _progressNotifier;

		public DepartmentUpdateService(IFsgsSettingsService settings, IClientsRepository clientsRepository)
		{
			_settings = settings;
			_clientsRepository = clientsRepository;
		}

		public void Update(IDepartment department, IProgressReport progressNotifier, UpdateMode updateMode, out HasUpdates hasUpdates)
		{
			_progressNotifier = progressNotifier;

			if(updateMode == UpdateMode.Update)
			{
				_progressNotifier.ReportProgress("Начало операции обновления ТОГС.");
			}
			else
			{
				_progressNotifier.ReportProgress("Начало операции проверки обновления ТОГС.");
			}

			UpdateDepartment(department, updateMode, out hasUpdates);

			if(updateMode == UpdateMode.Update)
			{
				_progressNotifier.ReportProgress("Операция обновления успешно завершена.");
			}
			else
			{
				_progressNotifier.ReportProgress("Операция проверки обновления успешно завершена.");
			}

		}

		private void UpdateDepartment(IDepartment department, UpdateMode updateMode, out HasUpdates hasUpdates)
		{
			using(var client = _clientsRepository.GetInfoClient(_settings.ServerHost, _settings.ServerPort, _settings.ServerAlternativeHost, _settings.ServerAlternativePort))
			{
				_progressNotifier.ReportProgress("Соединение с сервером ...");
				client.Open();
				// Only the progress text depends on the mode; the mode itself is passed on to the
				// client unchanged.
				if(updateMode == UpdateMode.CheckOnly) 
					_progressNotifier.ReportProgress("Проверка обновления ТОГС с номером {0}...".SetParams(department.RegNumber));
				else 
					_progressNotifier.ReportProgress("Обновление ТОГС с номером {0}...".SetParams(department.RegNumber));
				client.UpdateDepartmentInfo(department, updateMode, out hasUpdates);
			}
		}
	}
}
