/*
 * Reads and writes typed application settings through a static, lock-guarded cache, a settings
 * repository reached inside unit-of-work scopes, and two static registries. A read checks the
 * cache, then the repository, then the registered defaults. It caches what it found and converts
 * the stored string back to the requested type, which must match the type name recorded with the
 * setting. A write goes to a registered per-user mutator when the name belongs to one; otherwise
 * it updates or inserts the repository row, commits, and only then refreshes the cache. The
 * constructor fills the defaults and, unless a derived type turns it off, upgrades the local user
 * configuration once per process and registers per-user settings backed by Properties settings.
 * Reads accept settings whose scope flags fall within Application plus this service's scope, while
 * writes demand an exact scope match.
 */
using LANBEREL.Resources.Common;
using LANBEREL.Repository.DAL;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.Infrastructure.DAL.SettingsConverters;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Themes;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Infrastructure.DAL.Services
{
	/// <summary>
	/// Only the data service, facade and converters belong to an instance. The cache, defaults,
	/// user-setting registry and upgrade flag are static, so every instance and every derived
	/// service in the process reads and fills the same collections, and registrations made by the
	/// first constructed instance are still visible to later ones.
	/// </summary>
	public class ApplicationSettingsService: IApplicationSettingsService
	{
		#region Дефолтные настройки

		/// <summary>
		/// Supplies the scopes that wrap repository work: the constructor opens one with
		/// RequiredNew around default registration, reads use Required, and SaveInRepository
		/// commits through the scope it opens.
		/// </summary>
		private IInfrastructureUoWService _dataService;
		/// <summary>
		/// Gives access to the settings repository, which is used here to query rows, count rows by
		/// name, create new setting entities and save them.
		/// </summary>
		private IInfrastructureDalFacade _facade;
		/// <summary>
		/// Maps a value type to an object that must be an ISettingsConverter of that same type.
		/// Lookups are by exact Type, so a converter registered for List&lt;DayOfWeek&gt; is not
		/// used for a value typed as IEnumerable&lt;DayOfWeek&gt;. Types without an entry fall back
		/// to DefaultSettingsConverter in both directions.
		/// </summary>
		private Dictionary<Type, Object> _converters;

		/// <summary>
		/// Holds settings already served, written or registered as user settings, shared by all
		/// instances; every access goes through _cacheLocker. Because user settings are placed here
		/// at construction and GetSetting checks the cache first, they win over any default
		/// registered under the same name.
		/// </summary>
		private static List<ISetting> _cache; // кэш настроек
		/// <summary>
		/// Guards _cache and _defaults. It is held only around single list operations and never
		/// across a repository call, so a slow query or commit does not block other cache readers.
		/// </summary>
		private static readonly Object _cacheLocker;
		/// <summary>
		/// Maps each user-setting object placed in the cache to a wrapper that type-checks a saved
		/// value and hands it to that setting's mutator. SaveUserSetting uses membership here to
		/// decide that a save bypasses the repository entirely.
		/// </summary>
		private static Dictionary<ISetting, Action<Object>> _userSettings;

		/// <summary>
		/// Fallback settings returned when neither cache nor repository knows a name. They are
		/// built as entities in memory through CreateSetting; registration never calls Save on
		/// them.
		/// </summary>
		private static List<ISetting> _defaults; // дефолтные настройки
		/// <summary>
		/// Set once the first constructor that uses user settings has called UpgradeOptions, so
		/// later instances in the same process skip the upgrade whether or not it succeeded.
		/// </summary>
		private static Boolean _userSettingsIsUpgraded;

		/// <summary> Конструктор </summary>
		public ApplicationSettingsService(IInfrastructureUoWService dataService, IInfrastructureDalFacade facade): this(dataService, facade, new Dictionary<Type, Object>()) {}

		/// <summary> Конструктор </summary>
		public ApplicationSettingsService(IInfrastructureUoWService dataService, IInfrastructureDalFacade facade, Dictionary<Type, Object> settingsConverters)
		{
			// The fields must be assigned before InitDefaultSettings runs below, because
			// registration calls CreateSetting, which reaches the repository through _facade, and
			// CheckCached, which reads the cache.
			_dataService = dataService;
			_facade = facade;
			// The caller's dictionary is stored by reference, so converters the caller adds to it
			// after construction are also used for later conversions. The two-argument constructor
			// passes an empty one, which sends every value through DefaultSettingsConverter.
			_converters = settingsConverters;
			
			//Все настройки хранятся в БД, потому требуется обязательная инициализация
			using (_dataService.GetScope(UnitOfWorkScopeTransactionOptions.RequiredNew))
				InitDefaultSettings(); // инициализация дефолтных настроек

			// UseUserSettings is virtual, so a derived service that returns false skips both the
			// one-time config upgrade and per-user registration; default registration above has
			// already run regardless. Both Init methods are virtual calls made from this
			// constructor, so an override executes before the derived constructor's own body and
			// cannot rely on fields that body assigns.
			if (UseUserSettings)
			{
				if (!_userSettingsIsUpgraded)
				{
					UpgradeOptions();
					// Set after the call returns whether or not the upgrade worked, because
					// UpgradeOptions swallows its own exceptions; no later instance in this
					// process attempts it again.
					_userSettingsIsUpgraded = true;
				}
				//Инициализируем настройки не в репозитории, а во внутреннем config-е приложения, чтобы они считывались быстро
				InitUserSettintgs();
			}
		}

		/// <summary> Конструктор </summary>
		static ApplicationSettingsService()
		{
			// The static constructor runs once, before the first instance is created or a static
			// member is used, so the shared collections exist before any constructor registers
			// into them. Nothing in this class clears them afterwards.
			_cacheLocker = new Object();
			_cache = new List<ISetting>();
			_defaults = new List<ISetting>();
			_userSettings = new Dictionary<ISetting, Action<Object>>();
		}

		/// <summary> Возвращает Scope настроек </summary>
		protected virtual SettingsScope SettingsScope { get {return SettingsScope.Application; } }

		/// <summary> Возвращает true, если требуется использовать настройки пользователей </summary>
		protected virtual Boolean UseUserSettings { get { return true; } }

		/// <summary> Возвращает объединённый Scope для поиска настроек </summary>
		SettingsScope CollectScope { get { return SettingsScope.Application | SettingsScope; } }

		#endregion

		#region IApplicationSettingsService implementation

		/// <summary> Возвращает значение настройки </summary>
		/// <param name="settingName">Идентификатор настройки</param>
		public T GetSetting<T>(string settingName) { return GetSetting(settingName, default(T)); }

		/// <summary> Возвращает значение настройки </summary>
		/// <param name="settingName">Идентификатор настройки</param>
		/// <param name="defaultValue">Дефолтное значение</param>
		public T GetSetting<T>(string settingName, T defaultValue)
		{
			//сначала пробуем получить значения из кэша
			var value = GetSettingFromCache(settingName);
			//если данные в кеше есть, то конвертируем и возвращаем результат
			if (value != null)
				return ConvertSettingTo<T>(value);

			//пробуем найти в репозитарии
			value = GetSettingFromStore(settingName);

			//ищем в дефолтных, если не найдены
			if (value == null)
				value = _defaults.FirstOrDefault(e => IsSettingForName(e, settingName));

			//если найден результат, конвертируем, кешируем и отдаем
			if (value != null)
			{
				// Whatever was found is cached, so the next read of this name skips the repository
				// query. This includes defaults: a default object served once becomes the cached
				// entry, and a later SaveInRepository treats it as the old cached setting. A hit
				// at the top of the method returns without adding again.
				lock (_cacheLocker)
				{
					_cache.Add(value);
				}
				// Conversion happens after caching, so a type mismatch still leaves the entry
				// cached. Once a setting is found anywhere, defaultValue is never used: a setting
				// registered with 3 is stored as System.Int32, so GetSetting<long> for it throws
				// instead of widening or falling back.
				return ConvertSettingTo<T>(value);
			}
			//возвращаем дефолтное значение
			return defaultValue;
		}

		/// <summary> Сохраняет настройку </summary>
		public void SaveSetting<T>(String name, T value)
		{
			// обработать случай пользовательских настроек
			if (SaveUserSetting(name, value))
				return;

			//записываем в репозиторий
			SaveInRepository(name, value);
		}

		#endregion

		#region Private

		/// <summary> Конвертирует настройку в заданный тип </summary>
		T ConvertSettingTo<T>(ISetting setting)
		{
			// The check compares Type.FullName strings, so generic types must match exactly; a
			// value registered as IEnumerable<DayOfWeek> cannot be read back as List<DayOfWeek>,
			// even though the list type was the runtime value.
			var type = typeof(T);
			
			// The check sits outside the try, so a type mismatch surfaces as InvalidSettingType
			// rather than being rewrapped as a cast failure by the catch below.
			if (setting.Type != type.FullName)
				throw new InvalidOperationException(Text.InvalidSettingType);
			
			try
			{
				// The stored object is cast to ISettingsConverter<T>. If it was registered under T
				// but does not implement that interface, the cast throws InvalidCastException,
				// which the catch reports like any other conversion failure.
				if (_converters.ContainsKey(type))
					return ((ISettingsConverter<T>) _converters[type]).Convert(setting.Value);
				// дефолтный вариант
				return DefaultSettingsConverter<T>.ChangeType(setting.Value);
			}
			catch (Exception)
			{
				// Any failure from a converter or the default conversion is replaced by one
				// InvalidOperationException whose message receives the source and target type
				// names, for example String and Int32 for an int read. The original exception is
				// not attached as an inner exception.
				throw new InvalidOperationException(Text.InvalidSettingsCast.SetParams(typeof(string).Name, typeof(T).Name));
			}
		}

		/// <summary> Получить настройку из базы через репозиторий</summary>
		ISetting GetSettingFromStore(string settingName)
		{
			// получили из репозитория
			using (_dataService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
				return _facade.Repositories.SettingsRepository
									.Query(GetSettingQueryByCurrentScope(settingName))
									.SingleOrDefault();
		}

		/// <summary> Создать настройку </summary>
		ISetting CreateSetting<T>(String name, T value)
		{
			// The new entity is scoped to SettingsScope, not CollectScope, so a derived service
			// creates rows only in its own scope. The entity is only built here; saving it is left
			// to the caller, and registration never does.
			return FillSetting(value,
				(typeName, settingValue) =>
				_facade.Repositories
					.SettingsRepository
					.CreateNew()
					.WithScope(SettingsScope)
					.SetValue(name, typeName, settingValue));
		}

		/// <summary> Изменить настройку </summary>
		ISetting UpdateSetting<T>(ISetting editSetting, T value)
		{
			// Mutates the passed entity in place and returns the same object, so a cached instance
			// handed in changes for every reader at once, without taking _cacheLocker.
			return FillSetting(value,
				(typeName, settingValue) =>
				{
					// Type is overwritten with the T used for this save. A later read must use
					// that type, not the one the setting was first registered with, or
					// ConvertSettingTo throws InvalidSettingType.
					editSetting.Type = typeName;
					editSetting.Value = settingValue;

					return editSetting;
				});
		}

		/// <summary> Заполняет настройку, использывая конвертеры </summary>
		ISetting FillSetting<T>(T value, Func<String, String, ISetting> fillFunc)
		{
			// typeName comes from the compile-time T, not value.GetType(). Saving a
			// List<DayOfWeek> through T = IEnumerable<DayOfWeek> records the interface's full
			// name, and readers must then ask for IEnumerable<DayOfWeek>.
			var type = typeof(T);
			var typeName = type.FullName;
			string settingValue = null;

			try
			{
				// Converter lookup is the same exact-Type match as in ConvertSettingTo, so a value
				// written and later read with the same T goes through the same converter's
				// ConvertBack and Convert pair.
				if (_converters.ContainsKey(type))
					settingValue = ((ISettingsConverter<T>) _converters[type]).ConvertBack(value);
				else
					settingValue = DefaultSettingsConverter<string>.ChangeType(value);
			}
			catch (Exception)
			{
				// The message arguments are the reverse of the read path: the source is T's name
				// and the target is String, for example Int32 then String. As on the read path,
				// the original exception is not attached.
				throw new InvalidOperationException(Text.InvalidSettingsCast.SetParams(typeof(T).Name, typeof(string).Name));
			}

			// The converted string and the type name are handed to the callback, which either
			// builds a new repository entity (CreateSetting) or overwrites an existing one
			// (UpdateSetting).
			return fillFunc.Invoke(typeName, settingValue);
		}

		SettingsQuery GetSettingQueryByCurrentScope(String name)
		{
			// The query carries the combined scope, the same set of flags IsSettingForName accepts
			// for cached and default settings, so store reads and memory reads use one notion of
			// visibility.
			return new SettingsQuery {Scope = CollectScope, Name = name};
		}

		void ValidateSettingScope(ISetting cacheSetting)
		{
			// This is exact equality, unlike the subset test used for reads. A setting whose scope
			// differs from this service's scope in any way produces an OutOfScopeSetting error
			// naming it.
			if (cacheSetting.Scope != SettingsScope)
				throw new InvalidOperationException(Text.OutOfScopeSetting.SetParams(cacheSetting.Name));
		}

		/// <summary>
		/// Both registration methods use this so that a name already cached is not registered
		/// again. A cached name in another scope throws instead of returning false, which aborts
		/// the constructor that was registering it.
		/// </summary>
		bool CheckCached(string name)
		{
			var setting = GetSettingFromCache(name);
			if (setting.IsNotNull())
			{
				ValidateSettingScope(setting);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Returns true only when the name is cached and its cached object is a registered user
		/// setting. A name that exists only in the repository, or only among the defaults, returns
		/// false and falls through to SaveInRepository.
		/// </summary>
		bool SaveUserSetting<T>(string name, T value)
		{
			var setting = GetSettingFromCache(name);
			if (setting.IsNotNull() && _userSettings.ContainsKey(setting))
			{
				// Saving requires exact scope equality, which is stricter than the subset match
				// used for reading. An Application setting read through a derived service with another
				// scope cannot be saved through that service.
				ValidateSettingScope(setting);
				// The mutator runs first and writes the application's Properties settings. If it
				// throws, the cached value stays unchanged; this happens, for example, when the
				// wrapper raises InvalidCastException for a value of another type or for null,
				// which fails its is check.
				_userSettings[setting].Invoke(value);
				// Only the cached object is updated; nothing on this path writes the repository.
				// If FillSetting throws here, the mutator has already persisted the new value to
				// the Properties settings.
				setting = UpdateSetting(setting, value);
				return true;
			}
			return false;
		}

		void SaveInRepository<T>(string name, T value)
		{
			// One Required scope covers the query, the write and the commit, and Commit is called
			// only after Save succeeds. If the scoped query finds nothing but a row of that name
			// exists in any scope (QueryCount without Scope), the save is refused with
			// OutOfScopeSetting rather than adding a second row. Only a name unknown everywhere
			// gets a new row in SettingsScope. SingleOrDefault throws if more than one row
			// matches. The cache is touched only after Commit, so a failed save leaves it as it
			// was.
			using (var scope = _dataService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
			{
				// репозиторий
				var repository = _facade.Repositories.SettingsRepository;

				// пробуем забрать значение
				var query = GetSettingQueryByCurrentScope(name);

				// сначала берем из кэша
				var oldSetting = GetSettingFromCache(name);

				// берем из репозитория
				var newSetting = repository
								.Query(query)
								.SingleOrDefault();

				// если нашли - перезаписываем значение
				if (newSetting.IsNotNull())
				{
					// A row found by the scoped query can still carry Application while this service's
					// scope is narrower. The strict check rejects writing it from here.
					ValidateSettingScope(newSetting);
					// The repository row is updated in place. It may be a different object from
					// the one held in the cache, which is why the cache is refreshed with
					// newSetting after the commit.
					newSetting = UpdateSetting(newSetting, value);
				}
				// следующая попытка взять - проверка на не валидный скоуп
				else if (repository.QueryCount(new SettingsQuery {Name = name}) > 0)
					throw new InvalidOperationException(Text.OutOfScopeSetting.SetParams(name));
				// создаём новое
				else
					newSetting = CreateSetting(name, value);

				// отправляем данные на сохранение в базу
				repository.Save(newSetting);

				// фиксируем изменения
				scope.Commit();

				// в случае успеха обновляем кеш
				if (oldSetting.IsNotNull())
					lock (_cacheLocker)
						_cache.Replace(oldSetting, newSetting);
				else
					lock (_cacheLocker)
						_cache.Add(newSetting);
			}
		}

		/// <summary> Получить настройку из кэша </summary>
		ISetting GetSettingFromCache(string settingName)
		{
			// All cache lookups take this lock. FirstOrDefault returns the earliest-added entry
			// for a name, so if two entries with one name are ever present, the older one is
			// served.
			lock (_cacheLocker)
			{
				return _cache.FirstOrDefault(e => IsSettingForName(e, settingName));
			}
		}

		#endregion

		#region Provider

		/// <summary> Возвращает true, если это настройка для заданного имени </summary>
		Boolean IsSettingForName(ISetting setting, String name)
		{
			// A setting matches only when its name is equal and its scope flags are a subset of
			// CollectScope. For a derived service whose SettingsScope is X, CollectScope is
			// Application | X, so settings scoped Application, X or Application | X all match, while a setting
			// scoped to some other flag Y does not.
			return setting.Name == name && (setting.Scope & CollectScope) == setting.Scope;
		}

		#endregion

		#region Обновление настроек

		/// <summary>
		/// This method is static and is called only from the constructor when user settings are on.
		/// Upgrade is the ApplicationSettingsBase call that carries earlier user-scoped values into
		/// the current user configuration. NeedUpgrade is then cleared and saved, so later starts
		/// skip the upgrade.
		/// </summary>
		static void UpgradeOptions()
		{
			if (Properties.Settings.Default.NeedUpgrade)
			{
				// Any exception from Upgrade or Save is swallowed. If the failure happens before
				// Save completes, the stored NeedUpgrade stays true and a later start tries again.
				try
				{
					Properties.Settings.Default.Upgrade();
					// The flag is cleared in memory before Save so that the saved configuration
					// records the upgrade as done.
					Properties.Settings.Default.NeedUpgrade = false;
					Properties.Settings.Default.Save();
				}
				catch
				{
				}
			}
		}

		#endregion

		#region Регистрация настроек

		/// <summary> Регистрация дефолтных системных настроек </summary>
		protected virtual void InitDefaultSettings()
		{
			// This is an exact type check, not an is test, so a derived service's call to
			// base.InitDefaultSettings registers nothing and its override must register its own
			// defaults. Registration runs inside the RequiredNew scope the constructor opened.
			if (this.GetType() != typeof (ApplicationSettingsService))
				return;
			#region Приложение
			
			// Each name is registered with the CLR type of its literal, and that type becomes the
			// stored type name: 3 is Int32 and false is Boolean. GetSetting must be called with
			// exactly that type.
			RegistrateDefaulValueSetting("inf:CheckUpdatesInterval", 3);
			RegistrateDefaulValueSetting("inf:UpdatesMode", 0); //Тип обновления минорный
			RegistrateDefaulValueSetting("inf:ConfirmNotificationUpdateCenterOpened", false);
			RegistrateDefaulValueSetting("inf:AutoCloseUpdateCenter", false);
			RegistrateDefaulValueSetting("inf:UpdateTaxFormsOnRequest", true);
			RegistrateDefaulValueSetting("inf:AutoUpdateConnectionsSettings", false); // Автоматически обновлять настройки подключения
			RegistrateDefaulValueSetting("inf:AutoUpdateOnStartup", true); // Автоматически обновлять настройки при запуске
			RegistrateDefaulValueSetting("inf:EnableCameralChecks", true); // разрешить камерные проверки ИФНС

			RegistrateDefaulValueSetting("inf:AutoCheckMail", true); // проверять почту автоматически
			RegistrateDefaulValueSetting("inf:AutoCheckMailInterval", 900); // интервал автоматического обновления почты (сек.)
			RegistrateDefaulValueSetting("inf:AutoExchangeMail", false); // проводить обмен письмами автоматически
			
			RegistrateDefaulValueSetting("inf:CloseProtocolOnSuccess", false); // закрывать протокол обмена в случае успеха

			RegistrateDefaulValueSetting("inf:CreateBackupOnAppStart", false); // создавать бэкап при запуске приложения
			RegistrateDefaulValueSetting("inf:IsRewriteBackup", false); //перезаписывать ли бэкапы при создании бэкапов

			// Host and port are separate keys of different types: hosts are String and ports are
			// Int32, read with GetSetting<string> and GetSetting<int> respectively.
			RegistrateDefaulValueSetting("inf:SosServerHost", "reports.example");
			RegistrateDefaulValueSetting("inf:SosServerPort", 80);
			RegistrateDefaulValueSetting("inf:SosServerAlternativeHost", "reports2.example");
			RegistrateDefaulValueSetting("inf:SosServerAlternativePort", 80);
			RegistrateDefaulValueSetting("inf:IsAutoImport", false);
			RegistrateDefaulValueSetting("inf:AutoImportInterval", 10);

			// The casts make the stored type System.Byte, so these keys must be read with
			// GetSetting<byte>; GetSetting<int> throws InvalidSettingType.
			RegistrateDefaulValueSetting("inf:RecalcCountersMode", (Byte) 0);
			RegistrateDefaulValueSetting("inf:RecalcCountersIntervalMinutes", (Byte) 5);

			RegistrateDefaulValueSetting("inf:UseMultithreadingOnStartup", true);
			
			RegistrateDefaulValueSetting("inf:IsExitOnClose", false);

			RegistrateDefaulValueSetting("inf:UseFileStore", true);

			RegistrateDefaulValueSetting("inf:IgnoreMigration", false);
			
			// The path is computed from the Properties settings when defaults are registered, not
			// when the key is read. With DbRootDir C:\Data and AppStoreDir Store it yields
			// C:\Data\Store\Kladr; if AppStoreDir is a rooted path, Path.Combine discards
			// DbRootDir.
			RegistrateDefaulValueSetting("inf:KladrDirectoryPath",
			                      Path.Combine(Properties.Settings.Default.DbRootDir,
			                                   Path.Combine(Properties.Settings.Default.AppStoreDir, "Kladr")));
			
			RegistrateDefaulValueSetting("inf:CheckCertificateCanSign", true);

			// These four proxy names are also registered as user settings. The defaults are added
			// first, but user registration puts its entries into the cache, and GetSetting checks
			// the cache before the defaults, so reads return the Properties-backed values while
			// user settings are on and these defaults otherwise.
			RegistrateDefaulValueSetting("inf:ProxyUsage", 0);
			RegistrateDefaulValueSetting("inf:ProxyServerPort", 8080);
			// GetSetting tests the setting object, not its string, so a registered default with an
			// empty value is still returned rather than the caller's defaultValue.
			RegistrateDefaulValueSetting("inf:ProxyServerLogin", String.Empty);
			RegistrateDefaulValueSetting("inf:ProxyServerPass", String.Empty);
			
			// Почта
			RegistrateDefaulValueSetting("inf:AuthenticateBeforeSendBySmtp", true);

			// 15 * 60 is stored as the Int32 900, the same number of seconds as
			// inf:AutoCheckMailInterval.
			RegistrateDefaulValueSetting("inf:NotificationWorkDelaySeconds", 15 * 60); //15 минут

			RegistrateDefaulValueSetting("inf:DaysLeftDoEventCalendar", 3);

			RegistrateDefaulValueSetting("inf:FinancialReportingServiceWebDir", @"Services/FinancialReporting/FinancialReportingService.asmx");

			RegistrateDefaulValueSetting("inf:ContractorsServerHost", @"registry.example");
			// Unlike the other ports, this one is the String "443", so it is read with
			// GetSetting<string>; GetSetting<int> throws InvalidSettingType.
			RegistrateDefaulValueSetting("inf:ContractorsServerPort", @"443");

			/* Миграция */
			RegistrateDefaulValueSetting("inf:MigrationMaxTransactionsPerExchangeCount", 50);
			
			/* Синхронизация */
			RegistrateDefaulValueSetting("inf:SyncServerHost", "sync.example");
			RegistrateDefaulValueSetting("inf:SyncServerPort", 9443);

			/* Внешняя миграция*/
			RegistrateDefaulValueSetting("inf:ExternalMigrationServerHost", "migration.example");
			RegistrateDefaulValueSetting("inf:ExternalMigrationServerPort", 80);
			RegistrateDefaulValueSetting("inf:ExternalMigrationIsActive", false);

			/* WCF */
			RegistrateDefaulValueSetting("inf:WCFPingTimeoutSeconds", 10);
            // 5d stores System.Double, while the neighbouring timeout of 10 is Int32, so the two
            // WCF keys are read with different types.
            RegistrateDefaulValueSetting("inf:WCFPingIntervalSeconds", 5d);

            /* бэкап по плану */
			RegistrateDefaulValueSetting("inf:UsePeriodicalBackup", false);
            // The explicit type argument makes T IEnumerable<DayOfWeek>, so that interface's full
            // name is stored and used for converter lookup; the value is an empty List. These
            // names use the int: prefix, and names are compared with plain equality, so readers
            // must ask for int:BackupPlanDays exactly.
            RegistrateDefaulValueSetting<IEnumerable<DayOfWeek>>("int:BackupPlanDays", new List<DayOfWeek>());
            // Hour and minute are kept as two separate Int32 keys; saving one leaves the other
            // unchanged.
            RegistrateDefaulValueSetting("int:BackupPlanHour", 12);
            RegistrateDefaulValueSetting("int:BackupPlanMinute", 0);
            
            /* Обновление справочников по плану */
			RegistrateDefaulValueSetting("inf:UseAutoUpdateDictionaries", false);
			// This follows the same IEnumerable<DayOfWeek> pattern as the backup plan but under
			// the inf: prefix, as do the tax-template, forms and connection-settings plans below.
			RegistrateDefaulValueSetting<IEnumerable<DayOfWeek>>("inf:DictionariesUpdateDays", new List<DayOfWeek>());
            RegistrateDefaulValueSetting("inf:UpdateDictionariesHour", 12);
			RegistrateDefaulValueSetting("inf:UpdateDictionariesMinute", 0);

            /* Обновление шаблонов деклараций по плану */
			RegistrateDefaulValueSetting("inf:UseAutoUpdateTaxTemplates", false);
			RegistrateDefaulValueSetting<IEnumerable<DayOfWeek>>("inf:TaxTemplatesUpdateDays", new List<DayOfWeek>());
            RegistrateDefaulValueSetting("inf:UpdateTaxTemplatesHour", 12);
			RegistrateDefaulValueSetting("inf:UpdateTaxTemplatesMinute", 0);

			/* Обновление форм ФСГС по плану */
			RegistrateDefaulValueSetting("inf:UseAutoUpdateFsgsForms", false);
			RegistrateDefaulValueSetting<IEnumerable<DayOfWeek>>("inf:FsgsFormsUpdateDays", new List<DayOfWeek>());
            RegistrateDefaulValueSetting("inf:UpdateFsgsFormsHour", 12);
			RegistrateDefaulValueSetting("inf:UpdateFsgsFormsMinute", 0);

            /* Обновление настроек подключения по плану */
			RegistrateDefaulValueSetting("inf:UseAutoUpdateConnectionsSettings", false);
			RegistrateDefaulValueSetting<IEnumerable<DayOfWeek>>("inf:ConnectionsSettingsUpdateDays", new List<DayOfWeek>());
            RegistrateDefaulValueSetting("inf:UpdateConnectionsSettingsHour", 12);
			RegistrateDefaulValueSetting("inf:UpdateConnectionsSettingsMinute", 0);

            #region Интерфейс

			// UI: keys are ordinary Boolean defaults in the same list as inf: keys. The prefix is
			// only part of the name string and is matched exactly.
			RegistrateDefaulValueSetting("UI:AnalysisPage.IsShowCounters", false);
			RegistrateDefaulValueSetting("UI:AnalysisPage.IsShowTransactions", false);
			RegistrateDefaulValueSetting("UI:AnalysisPage.IsShowPage", false);

			RegistrateDefaulValueSetting("UI:CompaniesPage.IsShowCounters", true);
			RegistrateDefaulValueSetting("UI:CompaniesPage.IsShowTransactions", true);
			RegistrateDefaulValueSetting("UI:CompaniesPage.IsShowPage", true);
			RegistrateDefaulValueSetting("UI:CompaniesPage.IsShowName", true);
			RegistrateDefaulValueSetting("UI:CompaniesPage.IsShowSigner", true);
			RegistrateDefaulValueSetting("UI:CompaniesPage.IsShowInn", true);
			RegistrateDefaulValueSetting("UI:CompaniesPage.IsShowGroup", true);
			RegistrateDefaulValueSetting("UI:CompaniesPage.IsShowComment", false);
			
			RegistrateDefaulValueSetting("UI:ContractorsPage.IsShowCounters", true);
			RegistrateDefaulValueSetting("UI:ContractorsPage.IsShowTransactions", true);
			RegistrateDefaulValueSetting("UI:ContractorsPage.IsShowPage", true);
			RegistrateDefaulValueSetting("UI:ContractorsPage.IsShowContractorName", true);
			RegistrateDefaulValueSetting("UI:ContractorsPage.IsShowContractorInn", true);
			RegistrateDefaulValueSetting("UI:ContractorsPage.IsShowContractorGroupName", true);
			
			RegistrateDefaulValueSetting("UI:SettingsPage.IsShowCounters", true);
			RegistrateDefaulValueSetting("UI:SettingsPage.IsShowTransactions", true);

			RegistrateDefaulValueSetting("UI:ServicesPage.IsShowCounters", true);
			RegistrateDefaulValueSetting("UI:ServicesPage.IsShowTransactions", true);
			RegistrateDefaulValueSetting("UI:ServicesPage.IsShowPage", true);

			RegistrateDefaulValueSetting("UI:MainPage.IsShowCounters", true);
			RegistrateDefaulValueSetting("UI:MainPage.IsShowTransactions", true);
			RegistrateDefaulValueSetting("UI:MainPage.IsShowActualReporting", true);
			RegistrateDefaulValueSetting("UI:MainPage.IsShowCalendar", true);
			RegistrateDefaulValueSetting("UI:MainPage.IsShowCompanies", true);
			// This is an Int32 mode, unlike the Boolean flags around it, and is read with
			// GetSetting<int>.
			RegistrateDefaulValueSetting("UI:MainPage.CompaniesSortMode", 0);

			RegistrateDefaulValueSetting("UI:ReportingPage.IsShowCounters", true);
			RegistrateDefaulValueSetting("UI:ReportingPage.IsShowTransactions", true);
			RegistrateDefaulValueSetting("UI:ReportingPage.IsShowDocumentsList", true);
			RegistrateDefaulValueSetting("UI:ReportingPage.IsShowPage", true);

			RegistrateDefaulValueSetting("UI:DocumentsPage.IsShowCounters", true);
			RegistrateDefaulValueSetting("UI:DocumentsPage.IsShowTransactions", true);
			RegistrateDefaulValueSetting("UI:DocumentsPage.IsShowPage", true);
			RegistrateDefaulValueSetting("UI:DocumentsPage.IsShowCompanyInList", true);
			RegistrateDefaulValueSetting("UI:DocumentsPage.IsShowDateInList", true);
			RegistrateDefaulValueSetting("UI:DocumentsPage.IsShowNameInList", true);
			RegistrateDefaulValueSetting("UI:DocumentsPage.IsShowStateInList", true);
			RegistrateDefaulValueSetting("UI:DocumentsPage.IsShowDocumentsList", true);
			RegistrateDefaulValueSetting("UI:DocumentsPage.IsShowContractorInList", true);

			/* Информация об истечении сертификатов */
			RegistrateDefaulValueSetting("inf:CertExpireInfoHash", String.Empty);
			
			/* Количество оплаченных пакетов для обновления отчетностей */
			RegistrateDefaulValueSetting("inf:PaidPackagesCount", (Int64)0);

			/* Определяет режим отображения дерева компаний на главной */
			RegistrateDefaulValueSetting("inf:TreeViewMode", 1);

			/* Определяет режим сортировки дерева отчётностей */
			RegistrateDefaulValueSetting("inf:ReportingTreeSortMode", 0);
			
			/* Компания для заявки на сертификат ЕГРЮЛ */
			RegistrateDefaulValueSetting("inf:CompanyForEgrulCertIdentifier", String.Empty);
			
			/* Сворачивание фильтров */
			RegistrateDefaulValueSetting("inf:DisableFilterFolding", false);

			/* Текст ошибки при запуске программы */
			RegistrateDefaulValueSetting("inf:RunErrorText", String.Empty);

            #endregion

			#endregion          
		}

		/// <summary> Регистрация дефолтных пользовательских настроек </summary>       
		protected virtual void InitUserSettintgs()
		{
			// This uses the same exact-type guard as InitDefaultSettings. It runs outside the
			// constructor's data scope; CreateSetting still asks the repository to create
			// entities, but none of these is saved there.
			if (this.GetType() != typeof (ApplicationSettingsService))
				return;

			#region Приложение

			// Each registration takes the current Properties value as the initial cached value.
			// Its type fixes both the stored type name and the only type the mutator wrapper
			// accepts. The mutator assigns the member and saves the user configuration at once, so
			// every SaveSetting on such a key costs one configuration save.
			RegistrateUserSetting("inf:UpdateServerHost", Properties.Settings.Default.UpdateServerHost,
				v =>  
				{
					Properties.Settings.Default.UpdateServerHost = v; Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:UpdateServerPort", Properties.Settings.Default.UpdateServerPort,
				v => 
				{
					Properties.Settings.Default.UpdateServerPort = v; Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:UpdateServerAlternativeHost", Properties.Settings.Default.UpdateServerAlternativeHost,
				v => 
				{
					Properties.Settings.Default.UpdateServerAlternativeHost = v; Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:UpdateServerAlternativePort", Properties.Settings.Default.UpdateServerAlternativePort,
				v =>  
				{
					Properties.Settings.Default.UpdateServerAlternativePort = v; Properties.Settings.Default.Save();
				});

			// The key name and the Properties member differ here; lookups and saves go by the key
			// string only, and the member is reached solely through this mutator.
			RegistrateUserSetting("inf:RunningMultipleInstancesProgramm", Properties.Settings.Default.AllowMultipleInstances,
				v =>  
				{
					Properties.Settings.Default.AllowMultipleInstances = v; Properties.Settings.Default.Save();
				});

			// This runs after the default of the same name was added, so both exist. The cache
			// entry created here serves reads, and SaveSetting for this key goes to the mutator,
			// never to the repository.
			RegistrateUserSetting("inf:ProxyUsage", Properties.Settings.Default.ProxyUsage,
				v => 
				{
					Properties.Settings.Default.ProxyUsage = v; Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ProxyServerPort", Properties.Settings.Default.ProxyServerPort,
				v => 
				{
					Properties.Settings.Default.ProxyServerPort = v; Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ProxyServerHost", Properties.Settings.Default.ProxyServerHost,
				v => 
				{
					Properties.Settings.Default.ProxyServerHost = v; Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ProxyServerLogin", Properties.Settings.Default.ProxyServerLogin,
				v => 
				{
					Properties.Settings.Default.ProxyServerLogin = v; Properties.Settings.Default.Save();
				});

			// The key ends in Pass while the member is ProxyServerPassword. The mutator stores
			// whatever value it is given, without transforming it.
			RegistrateUserSetting("inf:ProxyServerPass", Properties.Settings.Default.ProxyServerPassword,
				v => 
				{
					Properties.Settings.Default.ProxyServerPassword = v; Properties.Settings.Default.Save();
				});

			// The mutator is empty. Saving inf:DbRootDir updates only the cached value, and the
			// Properties setting keeps its old value, so the change lasts only for this process.
			RegistrateUserSetting("inf:DbRootDir", Properties.Settings.Default.DbRootDir,
				v => 
				{
				});

			// The path is computed once from DbRootDir and AppStoreDir with CombinePath at
			// registration. Like DbRootDir, its mutator does nothing, and saving either key does
			// not recompute the other.
			RegistrateUserSetting("inf:DatabaseDirrectoryPath", Properties.Settings.Default.DbRootDir.CombinePath(Properties.Settings.Default.AppStoreDir),
				v =>
				{
				});

			RegistrateUserSetting("inf:AllowNotifyAboutNewMessages", Properties.Settings.Default.AllowNotifyAboutNewMessages,
				v=>
				{
					Properties.Settings.Default.AllowNotifyAboutNewMessages = v;Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:IsShowNotifications", Properties.Settings.Default.IsShowNotifications,
				v =>
				{
					Properties.Settings.Default.IsShowNotifications = v; Properties.Settings.Default.Save();
				});

			// DisableAnimation and all theme keys use the settings class in LANBEREL.Utility,
			// which has its own Save, while the keys above use the unqualified Properties
			// settings; each mutator saves only the class it changed.
			RegistrateUserSetting("inf:DisableAnimation", LANBEREL.Utility.Properties.Settings.Default.DisableAnimation,
				v =>
				{
					LANBEREL.Utility.Properties.Settings.Default.DisableAnimation = v;
					LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:LastNotifiedVersion", Properties.Settings.Default.LastNotifiedVersion,
				v =>
				{
					Properties.Settings.Default.LastNotifiedVersion = v;Properties.Settings.Default.Save();
				});

			// This is a plain default registered here rather than in InitDefaultSettings, so it
			// exists only when UseUserSettings is true. It is not a user setting, so saves to it
			// go through the repository.
			RegistrateDefaulValueSetting("inf:PeriodCheckNewsInMinutes", 10);
			
			RegistrateUserSetting("inf:LastNewsDate", Properties.Settings.Default.LastNewsDate,
				v =>
				{
					Properties.Settings.Default.LastNewsDate = v; Properties.Settings.Default.Save();
				});

			#endregion

			#region Тема

			// The value is stored as the string form of the ThemeType enum, so SaveSetting for
			// this key must pass a string; passing a ThemeType value fails the wrapper's type
			// check with InvalidCastException.
			RegistrateUserSetting("inf:ThemeType", LANBEREL.Utility.Properties.Settings.Default.ThemeType.ToStringValue(),
				v =>
				{
					// The previous theme is recorded before ThemeType is overwritten; in the
					// reverse order, the new theme would be stored as the previous one.
					LANBEREL.Utility.Properties.Settings.Default.PreviousTheme = LANBEREL.Utility.Properties.Settings.Default.ThemeType;
					// FromStringValue parses the same string form that ToStringValue produced at
					// registration. A string it cannot parse throws here, after PreviousTheme has
					// been assigned in memory but before Save.
					LANBEREL.Utility.Properties.Settings.Default.ThemeType = v.FromStringValue<ThemeType>();
					LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// Скиновые настройки главной области
			RegistrateUserSetting("inf:ThemeSettings.MainTabsThemeSettings.FontFamily", LANBEREL.Utility.Properties.Settings.Default.MainTabsFontFamily, 
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.MainTabsFontFamily = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// The key says MainTabs but the backing member is MainPagesFontSize. Each theme key is
			// tied to its member only through this call, so renaming either side means changing it
			// here.
			RegistrateUserSetting("inf:ThemeSettings.MainTabsThemeSettings.FontSize", LANBEREL.Utility.Properties.Settings.Default.MainPagesFontSize,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.MainPagesFontSize = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
 
			RegistrateUserSetting("inf:ThemeSettings.MainTabsThemeSettings.TextColor", LANBEREL.Utility.Properties.Settings.Default.MainPagesForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.MainPagesForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// TextColor and ActiveTextColor both read and write MainPagesForeground, so saving
			// either one changes the persisted value that both start from on the next run; within
			// this process their cached values stay separate.
			RegistrateUserSetting("inf:ThemeSettings.MainTabsThemeSettings.ActiveTextColor", LANBEREL.Utility.Properties.Settings.Default.MainPagesForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.MainPagesForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.MainTabsThemeSettings.Background", LANBEREL.Utility.Properties.Settings.Default.MainPagesBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.MainPagesBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// Скиновые настройки вспомогательной области
			RegistrateUserSetting("inf:ThemeSettings.AdditionalTabsThemeSettings.FontFamily", LANBEREL.Utility.Properties.Settings.Default.AdditionalTabsFontFamily,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.AdditionalTabsFontFamily = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.AdditionalTabsThemeSettings.FontSize", LANBEREL.Utility.Properties.Settings.Default.AdditionalPagesFontSize,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.AdditionalPagesFontSize = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
 
			// Unlike the main tabs, TextColor and ActiveTextColor here are backed by two different
			// members, inactive and active foreground.
			RegistrateUserSetting("inf:ThemeSettings.AdditionalTabsThemeSettings.TextColor", LANBEREL.Utility.Properties.Settings.Default.AdditionalPagesInactiveForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.AdditionalPagesInactiveForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.AdditionalTabsThemeSettings.ActiveTextColor", LANBEREL.Utility.Properties.Settings.Default.AdditionalPagesActiveForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.AdditionalPagesActiveForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.AdditionalTabsThemeSettings.Background", LANBEREL.Utility.Properties.Settings.Default.AdditionalPagesBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.AdditionalPagesBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// Скиновые настройки кнопок левого меню
			RegistrateUserSetting("inf:ThemeSettings.LeftMenuButtonsThemeSettings.FontFamily", LANBEREL.Utility.Properties.Settings.Default.LeftMenuFontFamily,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.LeftMenuFontFamily = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// Font sizes keep whatever type the Properties member has. SaveSetting must use that
			// same type, or the wrapper rejects the value with InvalidCastException.
			RegistrateUserSetting("inf:ThemeSettings.LeftMenuButtonsThemeSettings.FontSize", LANBEREL.Utility.Properties.Settings.Default.LeftMenuFontSize,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.LeftMenuFontSize = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
 
			RegistrateUserSetting("inf:ThemeSettings.LeftMenuButtonsThemeSettings.TextColor", LANBEREL.Utility.Properties.Settings.Default.LeftMenuForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.LeftMenuForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			
			RegistrateUserSetting("inf:ThemeSettings.LeftMenuButtonsThemeSettings.StartBackgroundColor", LANBEREL.Utility.Properties.Settings.Default.LeftMenuStartBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.LeftMenuStartBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.LeftMenuButtonsThemeSettings.EndBackgroundColor", LANBEREL.Utility.Properties.Settings.Default.LeftMenuEndBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.LeftMenuEndBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.LeftMenuButtonsThemeSettings.IconColor", LANBEREL.Utility.Properties.Settings.Default.LeftMenuIconColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.LeftMenuIconColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			
			// Скиновые настройки подменю левого меню
			RegistrateUserSetting("inf:ThemeSettings.LeftSubMenuButtonsThemeSettings.FontFamily", LANBEREL.Utility.Properties.Settings.Default.LeftSubMenuFontFamily,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.LeftSubMenuFontFamily = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.LeftSubMenuButtonsThemeSettings.FontSize", LANBEREL.Utility.Properties.Settings.Default.LeftSubMenuFontSize,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.LeftSubMenuFontSize = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
 
			RegistrateUserSetting("inf:ThemeSettings.LeftSubMenuButtonsThemeSettings.TextColor", LANBEREL.Utility.Properties.Settings.Default.LeftSubMenuForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.LeftSubMenuForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// Скиновые настройки заголовков, подзаголовков 
			RegistrateUserSetting("inf:ThemeSettings.HeadersThemeSettings.FontFamily", LANBEREL.Utility.Properties.Settings.Default.HeadersFontFamily,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.HeadersFontFamily = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.HeadersThemeSettings.FontSize", LANBEREL.Utility.Properties.Settings.Default.HeadersFontSize,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.HeadersFontSize = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
 
			RegistrateUserSetting("inf:ThemeSettings.HeadersThemeSettings.TextColor", LANBEREL.Utility.Properties.Settings.Default.HeadersForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.HeadersForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// This key ends with the member's own name, SubHeadersForeground, instead of the
			// FontFamily/FontSize/TextColor suffixes its neighbours use.
			RegistrateUserSetting("inf:ThemeSettings.HeadersThemeSettings.SubHeadersForeground", LANBEREL.Utility.Properties.Settings.Default.SubHeadersForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.SubHeadersForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// Скиновые настройки деревьев
			RegistrateUserSetting("inf:ThemeSettings.TreesThemeSettings.TreeCaption.FontFamily", LANBEREL.Utility.Properties.Settings.Default.TreeCaptionFontFamily,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.TreeCaptionFontFamily = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.TreesThemeSettings.TreeCaption.FontSize", LANBEREL.Utility.Properties.Settings.Default.TreeCaptionFontSize,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.TreeCaptionFontSize = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
 
			RegistrateUserSetting("inf:ThemeSettings.TreesThemeSettings.TreeCaption.TextColor", LANBEREL.Utility.Properties.Settings.Default.TreeCaptionForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.TreeCaptionForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.TreesThemeSettings.TreeCaption.BackgroundColor", LANBEREL.Utility.Properties.Settings.Default.TreeCaptionBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.TreeCaptionBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.TreesThemeSettings.ModuleTreeHeader.FontFamily", LANBEREL.Utility.Properties.Settings.Default.ModuleTreeHeaderFontFamily,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.ModuleTreeHeaderFontFamily = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.TreesThemeSettings.ModuleTreeHeader.FontSize", LANBEREL.Utility.Properties.Settings.Default.ModuleTreeHeaderFontSize,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.ModuleTreeHeaderFontSize = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
 
			RegistrateUserSetting("inf:ThemeSettings.TreesThemeSettings.ModuleTreeHeader.TextColor", LANBEREL.Utility.Properties.Settings.Default.ModuleTreeHeaderForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.ModuleTreeHeaderForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// TreeNode keys map to members named TreeNodeHeader, so a key and its member cannot be
			// matched by name alone.
			RegistrateUserSetting("inf:ThemeSettings.TreesThemeSettings.TreeNode.FontFamily", LANBEREL.Utility.Properties.Settings.Default.TreeNodeHeaderFontFamily,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.TreeNodeHeaderFontFamily = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.TreesThemeSettings.TreeNode.FontSize", LANBEREL.Utility.Properties.Settings.Default.TreeNodeHeaderFontSize,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.TreeNodeHeaderFontSize = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
 
			RegistrateUserSetting("inf:ThemeSettings.TreesThemeSettings.TreeNode.TextColor", LANBEREL.Utility.Properties.Settings.Default.TreeNodeHeaderForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.TreeNodeHeaderForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.TreesThemeSettings.DirtyTreeNodeHeader.FontFamily", LANBEREL.Utility.Properties.Settings.Default.DirtyTreeNodeHeaderFontFamily,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.DirtyTreeNodeHeaderFontFamily = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.TreesThemeSettings.DirtyTreeNodeHeader.FontSize", LANBEREL.Utility.Properties.Settings.Default.DirtyTreeNodeHeaderFontSize,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.DirtyTreeNodeHeaderFontSize = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
 
			RegistrateUserSetting("inf:ThemeSettings.TreesThemeSettings.DirtyTreeNodeHeader.TextColor", LANBEREL.Utility.Properties.Settings.Default.DirtyTreeNodeHeaderForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.DirtyTreeNodeHeaderForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.TreesThemeSettings.TreeNodeBackground", LANBEREL.Utility.Properties.Settings.Default.TreeNodeBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.TreeNodeBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.TreesThemeSettings.TreeMenuButtonColor", LANBEREL.Utility.Properties.Settings.Default.TreeMenuButtonColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.TreeMenuButtonColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// Скиновые настройки таблиц
			RegistrateUserSetting("inf:ThemeSettings.TableThemeSettings.Caption.FontFamily", LANBEREL.Utility.Properties.Settings.Default.TableCaptionFontFamily,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.TableCaptionFontFamily = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.TableThemeSettings.Caption.FontSize", LANBEREL.Utility.Properties.Settings.Default.TableCaptionFontSize,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.TableCaptionFontSize = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
 
			RegistrateUserSetting("inf:ThemeSettings.TableThemeSettings.Caption.TextColor", LANBEREL.Utility.Properties.Settings.Default.TableCaptionForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.TableCaptionForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.TableThemeSettings.Caption.BackgroundColor", LANBEREL.Utility.Properties.Settings.Default.TableCaptionBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.TableCaptionBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// The table caption keys above and the row keys from here are distinct names;
			// TextColor here maps to TableRowForeground.
			RegistrateUserSetting("inf:ThemeSettings.TableThemeSettings.FontFamily", LANBEREL.Utility.Properties.Settings.Default.TableFontFamily,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.TableFontFamily = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.TableThemeSettings.FontSize", LANBEREL.Utility.Properties.Settings.Default.TableFontSize,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.TableFontSize = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
 
			RegistrateUserSetting("inf:ThemeSettings.TableThemeSettings.TextColor", LANBEREL.Utility.Properties.Settings.Default.TableRowForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.TableRowForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.TableThemeSettings.BackgroundColor", LANBEREL.Utility.Properties.Settings.Default.TableRowBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.TableRowBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.TableThemeSettings.SelectedTextColor", LANBEREL.Utility.Properties.Settings.Default.SelectedTableRowForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.SelectedTableRowForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.TableThemeSettings.SelectedBackground", LANBEREL.Utility.Properties.Settings.Default.SelectedTableRowBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.SelectedTableRowBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.TableThemeSettings.NotViewedDocTextColor", LANBEREL.Utility.Properties.Settings.Default.NotViewedDocInListForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.NotViewedDocInListForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.TableThemeSettings.ViewedDocTextColor", LANBEREL.Utility.Properties.Settings.Default.ViewedDocInListForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.ViewedDocInListForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// Table icon colours have their own members, separate from the global ActiveIconColor
			// and InactiveIconColor registered further down.
			RegistrateUserSetting("inf:ThemeSettings.TableThemeSettings.ActiveIconColor", LANBEREL.Utility.Properties.Settings.Default.TableActiveIconColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.TableActiveIconColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.TableThemeSettings.InactiveIconColor", LANBEREL.Utility.Properties.Settings.Default.TableInactiveIconColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.TableInactiveIconColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.TableThemeSettings.LinkColor", LANBEREL.Utility.Properties.Settings.Default.TableLinkColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.TableLinkColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				}); 
			
			// Скиновые настройки полей 
			RegistrateUserSetting("inf:ThemeSettings.FieldsThemeSettings.FieldsCaption.FontFamily", LANBEREL.Utility.Properties.Settings.Default.FieldsCaptionFontFamily,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.FieldsCaptionFontFamily = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.FieldsThemeSettings.FieldsCaption.FontSize", LANBEREL.Utility.Properties.Settings.Default.FieldsCaptionFontSize,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.FieldsCaptionFontSize = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
 
			RegistrateUserSetting("inf:ThemeSettings.FieldsThemeSettings.FieldsCaption.TextColor", LANBEREL.Utility.Properties.Settings.Default.FieldsCaptionForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.FieldsCaptionForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.FieldsThemeSettings.Watermark.FontFamily", LANBEREL.Utility.Properties.Settings.Default.WatermarkFontFamily,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.WatermarkFontFamily = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.FieldsThemeSettings.Watermark.FontSize", LANBEREL.Utility.Properties.Settings.Default.WatermarkFontSize,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.WatermarkFontSize = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
 
			RegistrateUserSetting("inf:ThemeSettings.FieldsThemeSettings.Watermark.TextColor", LANBEREL.Utility.Properties.Settings.Default.WatermarkForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.WatermarkForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.FieldsThemeSettings.FieldsText.FontFamily", LANBEREL.Utility.Properties.Settings.Default.FieldsTextFontFamily,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.FieldsTextFontFamily = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.FieldsThemeSettings.FieldsText.FontSize", LANBEREL.Utility.Properties.Settings.Default.FieldsTextFontSize,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.FieldsTextFontSize = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
 
			RegistrateUserSetting("inf:ThemeSettings.FieldsThemeSettings.FieldsText.TextColor", LANBEREL.Utility.Properties.Settings.Default.FieldsTextForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.FieldsTextForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// Скиновые настройки ссылок 
			RegistrateUserSetting("inf:ThemeSettings.LinksThemeSettings.FontFamily", LANBEREL.Utility.Properties.Settings.Default.LinksFontFamily,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.LinksFontFamily = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.LinksThemeSettings.FontSize", LANBEREL.Utility.Properties.Settings.Default.LinksFontSize,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.LinksFontSize = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
 
			RegistrateUserSetting("inf:ThemeSettings.LinksThemeSettings.TextColor", LANBEREL.Utility.Properties.Settings.Default.LinksForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.LinksForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.LinksThemeSettings.DisabledLinkColor", LANBEREL.Utility.Properties.Settings.Default.DisabledLinksForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.DisabledLinksForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// Настройки сплеша
			RegistrateUserSetting("inf:ThemeSettings.SplashThemeSettings.Background", LANBEREL.Utility.Properties.Settings.Default.SplashBackgroundColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.SplashBackgroundColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.SplashThemeSettings.BorderColor", LANBEREL.Utility.Properties.Settings.Default.SplashBorderColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.SplashBorderColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.SplashThemeSettings.PicturesColor", LANBEREL.Utility.Properties.Settings.Default.SplashPicturesColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.SplashPicturesColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
 
			RegistrateUserSetting("inf:ThemeSettings.SplashThemeSettings.InactivePicturesColor", LANBEREL.Utility.Properties.Settings.Default.SplashInactivePicturesColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.SplashInactivePicturesColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.SplashThemeSettings.TextForeground", LANBEREL.Utility.Properties.Settings.Default.SplashTextForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.SplashTextForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// Настройки блоков формы
			RegistrateUserSetting("inf:ThemeSettings.LeftBlockBackgroundColor", LANBEREL.Utility.Properties.Settings.Default.LeftBlockBackgroundColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.LeftBlockBackgroundColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.CentralBlockBackgroundColor", LANBEREL.Utility.Properties.Settings.Default.CentralBlockBackgroundColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.CentralBlockBackgroundColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.RightBlockBackgroundColor", LANBEREL.Utility.Properties.Settings.Default.RightBlockBackgroundColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.RightBlockBackgroundColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.RightPanelItemsBackgroundColor", LANBEREL.Utility.Properties.Settings.Default.RightPanelItemsBackgroundColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.RightPanelItemsBackgroundColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.RightPanelTriangleBackgroundColor", LANBEREL.Utility.Properties.Settings.Default.RightPanelTriangleBackgroundColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.RightPanelTriangleBackgroundColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.RightPanelTriangleIconColor", LANBEREL.Utility.Properties.Settings.Default.RightPanelTriangleIconColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.RightPanelTriangleIconColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.RightPanelTriangleSelectedBackgroundColor", 
				LANBEREL.Utility.Properties.Settings.Default.RightPanelTriangleSelectedBackgroundColor,
				v =>
				{
					LANBEREL.Utility.Properties.Settings.Default.RightPanelTriangleSelectedBackgroundColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.RightPanelTriangleSelectedIconColor", LANBEREL.Utility.Properties.Settings.Default.RightPanelTriangleSelectedIconColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.RightPanelTriangleSelectedIconColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			
			RegistrateUserSetting("inf:ThemeSettings.RightPanel.Foreground", LANBEREL.Utility.Properties.Settings.Default.RightPanelForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.RightPanelForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.RightPanel.ItemsForeground", LANBEREL.Utility.Properties.Settings.Default.RightPanelItemsForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.RightPanelItemsForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// Настройки окон
			RegistrateUserSetting("inf:ThemeSettings.ModalWindowBackgroundColor", LANBEREL.Utility.Properties.Settings.Default.ModalWindowBackgroundColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.ModalWindowBackgroundColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// The key puts Background before StartColor while the member is
			// MainTitleStartBackgroundColor, so search for the exact key string when tracing a
			// read.
			RegistrateUserSetting("inf:ThemeSettings.MainTitleBackgroundStartColor", LANBEREL.Utility.Properties.Settings.Default.MainTitleStartBackgroundColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.MainTitleStartBackgroundColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.MainTitleBackgroundEndColor", LANBEREL.Utility.Properties.Settings.Default.MainTitleEndBackgroundColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.MainTitleEndBackgroundColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.ModalTitleBackgroundStartColor", LANBEREL.Utility.Properties.Settings.Default.ModalTitleStartBackgroundColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.ModalTitleStartBackgroundColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
            
			RegistrateUserSetting("inf:ThemeSettings.ModalTitleBackgroundEndColor", LANBEREL.Utility.Properties.Settings.Default.ModalTitleEndBackgroundColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.ModalTitleEndBackgroundColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// Скиновые настройки иконок
			RegistrateUserSetting("inf:ThemeSettings.ActiveIconColor", LANBEREL.Utility.Properties.Settings.Default.ActiveIconColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.ActiveIconColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.InactiveIconColor", LANBEREL.Utility.Properties.Settings.Default.InactiveIconColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.InactiveIconColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// Скиновые настройки кнопок
			RegistrateUserSetting("inf:ThemeSettings.ButtonsSettings.StartBackgroundColor", LANBEREL.Utility.Properties.Settings.Default.ButtonStartBackgroundColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.ButtonStartBackgroundColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.ButtonsSettings.EndBackgroundColor", LANBEREL.Utility.Properties.Settings.Default.ButtonEndBackgroundColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.ButtonEndBackgroundColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.ButtonsSettings.Foreground", LANBEREL.Utility.Properties.Settings.Default.ButtonForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.ButtonForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.ButtonsSettings.DisabledStartBackgroundColor", LANBEREL.Utility.Properties.Settings.Default.ButtonDisabledStartBackgroundColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.ButtonDisabledStartBackgroundColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.ButtonsSettings.DisabledEndBackgroundColor", LANBEREL.Utility.Properties.Settings.Default.ButtonDisabledEndBackgroundColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.ButtonDisabledEndBackgroundColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			// календарь
			RegistrateUserSetting("inf:ThemeSettings.CalendarSettings.EventsBackground", LANBEREL.Utility.Properties.Settings.Default.CalendarEventsBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.CalendarEventsBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.CalendarSettings.Foreground", LANBEREL.Utility.Properties.Settings.Default.CalendarForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.CalendarForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.CalendarSettings.GridColor", LANBEREL.Utility.Properties.Settings.Default.CalendarGridColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.CalendarGridColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.CalendarSettings.PopupBackground", LANBEREL.Utility.Properties.Settings.Default.CalendarPopupBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.CalendarPopupBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// цвета для элементов popup
			RegistrateUserSetting("inf:ThemeSettings.PopupSettings.Background", LANBEREL.Utility.Properties.Settings.Default.PopupBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.PopupBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.PopupSettings.Foreground", LANBEREL.Utility.Properties.Settings.Default.PopupForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.PopupForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.PopupSettings.SelectedBackground", LANBEREL.Utility.Properties.Settings.Default.PopupSelectedItemBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.PopupSelectedItemBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.PopupSettings.SelectedForeground", LANBEREL.Utility.Properties.Settings.Default.PopupSelectedItemForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.PopupSelectedItemForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			// Цвета для СертБокса
			RegistrateUserSetting("inf:ThemeSettings.CertBoxSettings.Background", LANBEREL.Utility.Properties.Settings.Default.CertBoxBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.CertBoxBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.CertBoxSettings.Foreground", LANBEREL.Utility.Properties.Settings.Default.CertBoxForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.CertBoxForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.CertBoxSettings.IconColor", LANBEREL.Utility.Properties.Settings.Default.CertBoxIconColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.CertBoxIconColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			
			RegistrateUserSetting("inf:ThemeSettings.SelectedPageNumberBackground", LANBEREL.Utility.Properties.Settings.Default.SelectedPageNumberBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.SelectedPageNumberBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.SelectedPageNumberForeground", LANBEREL.Utility.Properties.Settings.Default.SelectedPageNumberForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.SelectedPageNumberForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.WarningSettings.Background", LANBEREL.Utility.Properties.Settings.Default.WarningBackground, 
				 v =>
				{
					LANBEREL.Utility.Properties.Settings.Default.WarningBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.WarningSettings.Foreground", LANBEREL.Utility.Properties.Settings.Default.WarningForeground, 
				v =>
				{
					LANBEREL.Utility.Properties.Settings.Default.WarningForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			// Формы
			RegistrateUserSetting("inf:ThemeSettings.FormsSettings.CentralPanelBackground",LANBEREL.Utility.Properties.Settings.Default.Forms_CentralPanelBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.Forms_CentralPanelBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.FormsSettings.DateForeground",LANBEREL.Utility.Properties.Settings.Default.Forms_DateForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.Forms_DateForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.FormsSettings.IconColor",LANBEREL.Utility.Properties.Settings.Default.Forms_IconColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.Forms_IconColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.FormsSettings.LeftPanel_Background",LANBEREL.Utility.Properties.Settings.Default.Forms_LeftPanel_Background,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.Forms_LeftPanel_Background = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.FormsSettings.LeftPanel_ButtonsBackground",LANBEREL.Utility.Properties.Settings.Default.Forms_LeftPanel_ButtonsBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.Forms_LeftPanel_ButtonsBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.FormsSettings.LeftPanel_ButtonsDisabledBackground",LANBEREL.Utility.Properties.Settings.Default.Forms_LeftPanel_ButtonsDisabledBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.Forms_LeftPanel_ButtonsDisabledBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.FormsSettings.LeftPanel_ButtonsForeground",LANBEREL.Utility.Properties.Settings.Default.Forms_LeftPanel_ButtonsForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.Forms_LeftPanel_ButtonsForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.FormsSettings.LinkColor",LANBEREL.Utility.Properties.Settings.Default.Forms_LinkColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.Forms_LinkColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.FormsSettings.DisabledLinkColor",LANBEREL.Utility.Properties.Settings.Default.Forms_DisabledLinkColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.Forms_DisabledLinkColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.FormsSettings.ModalBackground", LANBEREL.Utility.Properties.Settings.Default.Forms_ModalBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.Forms_ModalBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.FormsSettings.NameForeground", LANBEREL.Utility.Properties.Settings.Default.Forms_NameForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.Forms_NameForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.FormsSettings.TopPanel_Background", LANBEREL.Utility.Properties.Settings.Default.Forms_TopPanel_Background,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.Forms_TopPanel_Background = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			// Disabled End is registered before Disabled Start. The order has no effect, because
			// each name is looked up on its own.
			RegistrateUserSetting("inf:ThemeSettings.FormsSettings.TopPanel_ButtonDisabledEndBackgroundColor", LANBEREL.Utility.Properties.Settings.Default.Forms_TopPanel_ButtonDisabledEndBackgroundColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.Forms_TopPanel_ButtonDisabledEndBackgroundColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.FormsSettings.TopPanel_ButtonDisabledStartBackgroundColor", LANBEREL.Utility.Properties.Settings.Default.Forms_TopPanel_ButtonDisabledStartBackgroundColor,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.Forms_TopPanel_ButtonDisabledStartBackgroundColor = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.FormsSettings.TopPanel_ButtonEndBackground", LANBEREL.Utility.Properties.Settings.Default.Forms_TopPanel_ButtonEndBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.Forms_TopPanel_ButtonEndBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.FormsSettings.TopPanel_ButtonForeground", LANBEREL.Utility.Properties.Settings.Default.Forms_TopPanel_ButtonForeground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.Forms_TopPanel_ButtonForeground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});
			RegistrateUserSetting("inf:ThemeSettings.FormsSettings.TopPanel_ButtonStartBackground", LANBEREL.Utility.Properties.Settings.Default.Forms_TopPanel_ButtonStartBackground,
				v => 
				{
					LANBEREL.Utility.Properties.Settings.Default.Forms_TopPanel_ButtonStartBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			RegistrateUserSetting("inf:ThemeSettings.FormsSettings.ModalTitleBackground", LANBEREL.Utility.Properties.Settings.Default.Forms_ModalTitleBackground,
				v => 
				{
					// This is the last registration. From now on every user setting is cached, so
					// later constructions find these names in the cache and skip re-registering
					// them, keeping the first instance's values and mutators.
					LANBEREL.Utility.Properties.Settings.Default.Forms_ModalTitleBackground = v; LANBEREL.Utility.Properties.Settings.Default.Save();
				});

			#endregion
		}

		/// <summary> Регистрация одной настройки со значениями от разработчика </summary>
		protected void RegistrateDefaulValueSetting<T>(String name, T value)
		{
			// A name already in the cache skips registration, so a default is added only while its
			// name has not been served or registered. A cached name in another scope throws from
			// CheckCached instead.
			if (CheckCached(name))
				return;
            // The value is converted to its stored string now, so a conversion error in a default
            // surfaces during construction rather than on the first read.
            var setting = CreateSetting(name, value);
			lock (_cacheLocker)
			{
				// The setting is appended under the cache lock. Names are not checked against
				// defaults already present, and lookups take the first match, so the earliest
				// entry appended for a name is the one served.
				_defaults.Add(setting);
			}
		}

		/// <summary> Регистрация пользовательской настройки </summary>
		protected void RegistrateUserSetting<T>(String name, T value, Action<T> mutator)
		{
			// Once a name is cached, later constructions skip it, so the first registration's
			// value and mutator stay in effect for the whole process.
			if (CheckCached(name))
				return;
			var setting = CreateSetting(name, value);

			lock (_cacheLocker)
			{
				// User settings go straight into the cache, so GetSetting serves them without
				// touching the repository or the defaults.
				_cache.Add(setting);
			}
			// The key is the same object just cached, which is what SaveUserSetting finds again
			// through GetSettingFromCache. The wrapper takes Object so the dictionary can hold
			// mutators of any value type.
			_userSettings[setting] = o =>
			{
				// The is test uses the registration type: a value of exactly T or a subtype
				// passes, null never does, and a numeric value of another type, such as a long for
				// an int key, is rejected rather than converted.
				if (o is T)
				{
					mutator.Invoke((T)o);
				}
				else
				{
					throw new InvalidCastException(Text.InvalidSettingType);
				}
			};
		}

		#endregion
	}
}
