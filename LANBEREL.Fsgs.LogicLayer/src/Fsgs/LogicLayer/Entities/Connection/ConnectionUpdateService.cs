/*
 * Imports connection parameters from the remote server and keeps each connection bound to a local
 * department whose RegNumber matches the code the server reports. In Update mode, Update first
 * refreshes the post server. It then authenticates with each company's CEO certificate, has the
 * server update the connection and return a department code, and binds the connection to a
 * department. UpdateBinding only fetches the department code through an info client; in check-only
 * mode it compares that code and the department details without changing anything. The fields
 * _connections, _progressNotifier and _depRegNumber carry state between calls, and _depRegNumber
 * must be set before binding reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORDALOR.FSGS.DAL.Enums;
using TORDALOR.Crypto;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.DAL.Repositories;
using LANBEREL.Fsgs.LogicLayer.Entities.Department;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.LogicLayer.Entities.Connection
{
	public class ConnectionUpdateService : IConnectionUpdateService
	{
		protected IFsgsDalFacade _dalFacade;
		protected IDepartmentUpdateService _depUpdateService;
		protected IPostServerUpdateService _psUpdateService;
		protected IFsgsUoWService _uowService;
		protected IClientsRepository _clientsRepository;
		protected IFsgsSettingsService _settings;

		protected IEnumerable<IConnection> _connections;
		protected IProgressReport _progressNotifier;
		/// <summary>
		/// Holds the server's department code for the connection being processed. UpdateConnection
		/// or GetConnectionCurrentDepCode writes it and the binding methods read it, so it must be
		/// refreshed before each bind.
		/// </summary>
		protected string _depRegNumber;

		public ConnectionUpdateService(IFsgsDalFacade dalFacade
			, IFsgsUoWService uowService
			, IDepartmentUpdateService depUpdateService
			, IPostServerUpdateService psUpdateService
			, IClientsRepository clientsRepository
			, IFsgsSettingsService settings)
		{
			_dalFacade = dalFacade;
			_depUpdateService = depUpdateService;
			_psUpdateService = psUpdateService;
			_uowService = uowService;
			_clientsRepository = clientsRepository;
			_settings = settings;
		}

		public void Update(IEnumerable<IConnection> connections, IProgressReport progress, UpdateMode updateMode, out HasUpdates hasUpdates)
		{
			// A null argument reuses the value from the previous call; on a first call with null,
			// the first progress report or the loop throws NullReferenceException.
			_connections = connections ?? _connections;
			_progressNotifier = progress ?? _progressNotifier;

			hasUpdates = default(HasUpdates);

			_progressNotifier.ReportProgress("Начало операции импорта параметров подключения");

			// The post server is refreshed once, before the connections, and only in Update mode,
			// so a check-only run starts from the default value.
			if(updateMode == UpdateMode.Update)
			{
				UpdatePostServer(updateMode, out hasUpdates);
			}

			foreach(var con in _connections)
			{
				// Once any step reports updates, the out value keeps reporting them.
				HasUpdates conUpdates;
				// This call must come first: its out parameter overwrites _depRegNumber, which
				// BindConnectionToDepartment then compares and looks up.
				UpdateConnection(con, updateMode, out conUpdates);
				// Example: No from the post server, then No, Yes and No from three connections,
				// ends as Yes.
				if(hasUpdates != HasUpdates.Yes)
				{
					hasUpdates = conUpdates;
				}
				if(updateMode == UpdateMode.Update)
				{
					BindConnectionToDepartment(con);
				}
			}

			_progressNotifier.ReportProgress("Параметры подключения успешно импортированы.");
		}

		/// <summary>
		/// Returns false when any connection threw; each exception is reported through the progress
		/// notifier, and the loop goes on with the next connection.
		/// </summary>
		public bool UpdateBinding(IEnumerable<IConnection> connections, IProgressReport progress, UpdateMode updateMode, out HasUpdates hasUpdates)
		{
			_connections = connections ?? _connections;
			_progressNotifier = progress ?? _progressNotifier;

			var hasNoUpdatesErrors = true;

			hasUpdates = default(HasUpdates);

			if(updateMode == UpdateMode.Update)
			{
				_progressNotifier.ReportProgress("Начало операции обновления параметров подключений");
			}
			else
			{
				_progressNotifier.ReportProgress("Начало операции проверки обновлений параметров подключений");
			}

			foreach(var connection in _connections)
			{
				try
				{
					if(updateMode == UpdateMode.Update)
					{
						// The server's code is stored first, so BindConnectionToDepartment binds
						// to the department with that RegNumber.
						_depRegNumber = GetConnectionCurrentDepCode(connection);

						BindConnectionToDepartment(connection);
					}
					else
					{
						// A connection whose Department is null throws here, and the catch below
						// reports it as an error.
						hasUpdates = GetConnectionCurrentDepCode(connection) != connection.Department.RegNumber ? HasUpdates.Yes : HasUpdates.No;
						if(hasUpdates != HasUpdates.Yes)
						{
							// The department itself is checked against the server only while the
							// code still matches, so a code change is reported without a second
							// request.
							UpdateDepartment(connection.Department, UpdateMode.CheckOnly, out hasUpdates);
						}

						if(hasUpdates == HasUpdates.Yes)
						{
							// Stops at the first connection that needs an update. hasUpdates is
							// overwritten for each connection, so going on could replace Yes with
							// a later No.
							break;
						}
					}
				}
				catch(Exception ex)
				{
					hasNoUpdatesErrors = false;
					_progressNotifier.ReportError(ex);
				}
			}

			if(updateMode == UpdateMode.Update)
			{
				_progressNotifier.ReportProgress("Параметры подключений успешно обновлены.");
			}
			else if(hasUpdates == HasUpdates.Yes)
			{
				_progressNotifier.ReportProgress("Требуется обновление параметров подключений.");
			}
			else
			{
				_progressNotifier.ReportProgress("Обновление параметров подключений не требуется.");
			}

			return hasNoUpdatesErrors;
		}

		private string GetConnectionCurrentDepCode(IConnection con)
		{
			// The info client gets both the main and the alternative host and port; it is opened
			// before use and disposed once the code has been read.
			using(var client = _clientsRepository.GetInfoClient(_settings.ServerHost, _settings.ServerPort, _settings.ServerAlternativeHost, _settings.ServerAlternativePort))
			{
				_progressNotifier.ReportProgress("Соединение с сервером ...");
				client.Open();
				_progressNotifier.ReportProgress("Получение данных по ТОГСу подключения...");
				return client.GetDepartmentCode(con);
			}
		}

		/// <summary>
		/// Uses only the main host and port. The client type depends on the rights of the company's
		/// CEO certificate, and in either case that certificate's thumbprint is passed to the
		/// client.
		/// </summary>
		private void UpdateConnection(IConnection con, UpdateMode updateMode, out HasUpdates hasUpdates)
		{
			var host = _settings.ServerHost;
			var port = _settings.ServerPort;

			IAuthenticateClient client;

			//если для регламентного абонента еще не зарегистрированы параметры учреждения, то используем прямую аутентификацию
			if(Helper.HaveRightsToRegAbonent(con.Company.CeoCertificate))
				client = _clientsRepository.GetInitialAuthenticateClient(host, port, con.Company.CeoCertificate.Thumbprint);
			else
				client = _clientsRepository.GetAuthenticateClient(host, port, con.Company.CeoCertificate.Thumbprint);

			using(client)
			{
				_progressNotifier.ReportProgress("Соединение с сервером {0}:{1}...".SetParams(host, port));
				client.Open();
				_progressNotifier.ReportProgress("получение параметров подключения...");
				// Writes the server's department code into _depRegNumber, in check-only mode as
				// well as in Update mode.
				client.UpdateConnectionInfo(con, con.Okpo, con.Email, out _depRegNumber, updateMode, out hasUpdates);
			}
		}

		/// <summary>
		/// Runs in its own required scope and commits it, so post server changes are saved before
		/// any connection is processed.
		/// </summary>
		private void UpdatePostServer(UpdateMode updateMode, out HasUpdates hasUpdates)
		{
			using(var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
			{
				_psUpdateService.Update(_progressNotifier, updateMode, out hasUpdates);
				scope.Commit();
			}
		}

		/// <summary>
		/// Three steps run in order: keep a binding that already matches, else bind to a local
		/// department with that RegNumber, else create one. At most one department is created per
		/// call.
		/// </summary>
		private void BindConnectionToDepartment(IConnection con)
		{
			if(IsDepartmentAlreadyCorrect(con)) return;

			if(TryBindToExistingDepartment(con)) return;

			CreateDepartmentAndBind(con);
		}

		/// <summary>
		/// The new department is filled from the server, saved and committed before con.Department
		/// is set; the connection itself is not saved here.
		/// </summary>
		private void CreateDepartmentAndBind(IConnection con)
		{
			using(var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
			{
				//если связки не существует, то создаем ТОГС на основе запроса к серверу
				var dep = _dalFacade.Repositories.DepartmentRepository.CreateNew().Done();
				dep.RegNumber = _depRegNumber;

				// The update flag for the new department is not read afterwards.
				var dhu = default(HasUpdates);
				UpdateDepartment(dep, UpdateMode.Update, out dhu);
				_dalFacade.Repositories.DepartmentRepository.Save(dep);

				scope.Commit();

				con.Department = dep;
			}
		}

		private void UpdateDepartment(IDepartment department, UpdateMode updateMode, out HasUpdates hasUpdates)
		{
			_depUpdateService.Update(department, _progressNotifier, updateMode, out hasUpdates);
		}

		/// <summary>
		/// Метод привязывает подключение к существуему ТОГСу 
		/// при его обнаружении в локальной БД
		/// </summary>
		/// <param name="con"></param>
		/// <returns></returns>
		private bool TryBindToExistingDepartment(IConnection con)
		{
			// Takes the first department with this RegNumber; if several match, the query sets no
			// order between them.
			var depQueryParams = new FsgsDepartmentQueryParam { RegNumber = _depRegNumber };

			var dep = _dalFacade.Repositories.DepartmentRepository.Query(depQueryParams).FirstOrDefault();

			if(dep == null)
				return false;

			con.Department = dep;
			return true;
		}

		/// <summary>
		/// Метод проверяет привязано ли уже подключение к правильному ТОГСу
		/// </summary>
		/// <param name="con"></param>
		/// <returns></returns>
		private bool IsDepartmentAlreadyCorrect(IConnection con)
		{
			// A connection without a department never counts as correct, so it goes on to lookup
			// or creation.
			var dep = con.Department;
			return dep != null && dep.RegNumber == _depRegNumber;
		}
	}
}
