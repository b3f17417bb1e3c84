using LANBEREL.Repository;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;

namespace LANBEREL.Tax.Transport.UserDrivenProcessing
{
	/// <summary>
	/// Сервис для разаработанных пользователем процессоров.
	/// </summary>
	public class UserDrivenProcessingService : IUserDrivenProcessingService
	{
		/// <summary>
		/// Работа с БД
		/// </summary>
		protected ITaxDalFacade _dalFacade;

		/// <summary>
		/// Настройки.
		/// </summary>
		protected ITaxSettingsService _settingsSvc;

		/// <summary>
		/// Внешние ресурсы.
		/// </summary>
		protected IVariableResources _varResources;

	    /// <summary>
	    /// Unlike the other fields this one is readonly and private, so subclasses cannot replace
	    /// it.
	    /// </summary>
	    private readonly ITaxReportingStatisticRepository _reportingStatistic;
        
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="dalFacade">Работа с БД.</param>
        /// <param name="settingsSvc">Настройки.</param>
        /// <param name="varResources">Внешние ресурсы.</param>
        /// <param name="reportingStatistic">Интерфейс работы с отчетной статистикой</param>
		public UserDrivenProcessingService(ITaxDalFacade dalFacade,
										   ITaxSettingsService settingsSvc,
										   IVariableResources varResources,
                                           ITaxReportingStatisticRepository reportingStatistic)
		{
			_dalFacade = dalFacade;                
			_settingsSvc = settingsSvc;
			_varResources = varResources;
		    _reportingStatistic = reportingStatistic;
		}

		/// <summary>
		/// Метод используется для создания обработчика документа от НО.
		/// </summary>
		/// <param name="targetConnection">
		/// Подключение, куда будет отправлен документ.
		/// </param>
		/// <returns>
		/// Созданный обработчик документа.
		/// </returns>
		public IDocumentUserProcessor Accept(IConnection targetConnection)
		{
			// Each call builds a new processor, so processors carry no state between documents.
			return new Acceptor(_dalFacade,
								targetConnection,
								_settingsSvc,
								_varResources, _reportingStatistic);
		}

		/// <summary>
		/// Метод используется для создания обработчика документа от НО.
		/// </summary>
		/// <param name="targetConnection">
		/// Подключение, куда будет отправлен документ.
		/// </param>
		/// <param name="reason">
		/// Причина отказа.
		/// </param>		
		/// <returns>
		/// Созданный обработчик документа.
		/// </returns>
		public IDocumentUserProcessor Reject(IConnection targetConnection, string reason)
		{
			// The reason is passed as given, with no check; a null or empty reason ends up as an
			// empty error text in the refusal notice.
			return new Rejector(_dalFacade,
								targetConnection,
								_settingsSvc,
								_varResources,
								reason, _reportingStatistic);
		}
	}
}
