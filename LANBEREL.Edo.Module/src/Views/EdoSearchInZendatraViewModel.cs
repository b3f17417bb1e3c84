namespace LANBEREL.Edo.Module.Views
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Regions;
    using TORDALOR.Utility.Misc;
    using LANBEREL.Edo.LogicLayer.Services;
    using LANBEREL.Infrastructure.Interface.Utility;
    using LANBEREL.InfoServiceProxy.EDOServiceReference;
    using LANBEREL.Utility;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Extensions.Exceptions;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;
    using System.Linq;
    using Environment=System.Environment;
    using Microsoft.Practices.Prism.Logging;

    /// <summary>
    /// Описание класса, который выполняет запрос к ФНС в поисках абонента по ИНН
    /// </summary>
	public sealed class EdoSearchInZendatraViewModel : WithCommandsViewModel, IEdoSearchInZendatraViewModel, IRegionMemberLifetime
    {
        #region Поля

        /// <summary>
        /// Creates the WCF proxy to the EDO server for each search.
        /// </summary>
        private readonly IWcfFactory _wcfFactory;

        /// <summary>
        /// Используется, чтобы логгировать ошибки
        /// </summary>
        private readonly ILoggerFacade _logger;
        
        // Используется, чтобы обращаться к параметрам, в которых указан адрес сервис-метода ФНС
        private readonly IEdoSettingsService _settingsService;

        /// <summary>
        /// Used only to load the list of connections when the screen is built.
        /// </summary>
        private readonly Edo.DAL.IEdoUoWService _uowService;

        private readonly Edo.DAL.IEdoDalFacade _dalFacade;

        // Строки, которые собираем для последующего вывода
        private readonly ICollection<string> _output=new List<string>();

        #endregion
        
        #region Конструкторы
        public EdoSearchInZendatraViewModel(IWcfFactory wcfFactory, ILoggerFacade logger, IEdoSettingsService settingsService, Edo.DAL.IEdoUoWService uowService, Edo.DAL.IEdoDalFacade dalFacade)
        {
            _wcfFactory = wcfFactory;
            _logger = logger;
            _settingsService=settingsService;
            _uowService=uowService;
            _dalFacade=dalFacade;

            SetupViewModel();
        }

        #endregion
        
        #region Открытые свойства
        
        /// <summary>
        /// ИНН компании
        /// </summary>
        public string Inn { get; set; }
        
        /// <summary>
        /// КПП компании
        /// </summary>
        public string Kpp { get; set; }

		/// <summary>
		/// Active, non-archived connections sorted by subscriber identifier, loaded once in the
		/// constructor.
		/// </summary>
		public ObservableCollection<DAL.Entities.IConnection> Connections { get; } = new ObservableCollection<DAL.Entities.IConnection>();
		
        /// <summary>
        /// Выбранный в списке абонент, от имени которого будет выполнен запрос
        /// </summary>
        public DAL.Entities.IConnection SelectedConnection { get; set; }

        /// <summary>
        /// Результат выполнения
        /// </summary>
        public string Output => string.Join(Environment.NewLine, _output.ToArray());

        /// <summary>
        /// Получает булево значение, 
        /// определяющее способность окна закрыть диалог
        /// </summary>
        public bool CanCloseDialog { get; private set; }

        /// <summary>
        /// Определяет, сохраняется ли представление в регионе после ухода с него
        /// </summary>
        public bool KeepAlive => false;

		#endregion

		#region Методы
		void SetupViewModel()
        {
			using (_uowService.GetReadonlyScope())
			{
				// The query is enumerated inside the read-only scope, because AddRange consumes it
				// before the scope is disposed.
				Connections.AddRange(_dalFacade.Repositories.ConnectionRepository.Query(new DAL.EdoConnectionQueryParam { IsAvailable = true, IsArchive = false }).OrderBy(c => c.AbonentIdentifier));
			}
			ConfigureCommands();
        }

        /// <summary>
        /// Конфигурирует команды во viewModel'е
        /// </summary>
        private void ConfigureCommands()
        {
            _commands["CloseCommand"] = new DelegateCommand(Close);
            _commands["SearchCommand"] = new DelegateCommand(Search);
        }

        /// <summary>
        /// Производит запрос в сервис-метод ФНС
        /// </summary>
        private void Search()
        {
            // The output is cleared first, so only the result of the latest search is displayed.
            _output.Clear();
            if (SelectedConnection == null)
            {
                // A request cannot be made without a selected connection, because its subscriber
                // identifier is passed to the search.
                ReportError("Не выбран абонент, от имени которого будет выполняться запрос");
                return;
            }

            try
            {
                // The proxy takes a main host and port plus an alternative pair; the using block
                // disposes the proxy after the single call.
                using (IWCFProxyHelper<EDOServiceClient, IEDOService> proxyWrapper = _wcfFactory.CreateEDOServiceProxy(_settingsService.EDOServerHost, _settingsService.EDOServerPort,
                    _settingsService.EDOServerAlternativeHost, _settingsService.EDOServerAlternativePort))
                {
                    // Inn and Kpp are passed exactly as entered and are not validated here.
                    var abonents = proxyWrapper.Proxy.SearchAbonentInZendatra(Inn, Kpp, SelectedConnection.AbonentIdentifier);
                    ReportText(abonents.Any()
						? "Найденные абоненты:" + Environment.NewLine + string.Join(Environment.NewLine, abonents.Select(GetAbonentInfo).ToArray())
						: "Абонент не найден."
					);
				}
            }
            catch (Exception ex)
            {
                // The user sees only the short message, while the full message including inner
                // exceptions goes to the log.
                ReportError(ex.Message);
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);
            }
        }

        /// <summary>
        /// Закрывает окно
        /// </summary>
        private void Close()
        {
            CanCloseDialog = true;
            RaisePropertyChanged(() => CanCloseDialog);
        }
        
        /// <summary>
        /// Возвращает информацию об абоненте
        /// </summary>
        private string GetAbonentInfo(EdoAbonentZendatraInfo abonentInfo)
        {
            // Each subscriber block ends with its own newline, so the joined list shows a blank
            // line between subscribers.
            return
                $"Оператор - {abonentInfo.OperatorName}{Environment.NewLine}Код - {abonentInfo.Code}{Environment.NewLine}Название - {abonentInfo.Name}{Environment.NewLine}";
        }

        /// <summary>
        /// Отображает сообщение об ошибке в области вывода
        /// </summary>
        private void ReportError(string errorMessage)
        {
            // The error tags let the output view tell errors apart from plain text.
            ReportText($"{"<error>"}{errorMessage}{"</error>"}");
        }

        /// <summary>
        /// Отображает сообщение в области вывода
        /// </summary>
        private void ReportText(string text)
        {
            // Output is rebuilt from the whole collection on every call, so the change
            // notification is raised after each addition.
            _output.Add(text);
            RaisePropertyChanged(() => Output);
        }

        #endregion
    }
}
