namespace LANBEREL.Admin.Module.Views
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Linq;
  using DAL;
  using DAL.Constants;
  using DAL.Entities;
  using DAL.Facade;
  using Entities;
  using Enums;
  using Events;
  using Microsoft.Practices.Prism.Commands;
  using Microsoft.Practices.Prism.Events;
  using Repository.DAL.Entities;
  using Repository.DAL.Specifications;
  using Repository.Enums;
  using UnitOfWork;
  using Utility.Extensions;
  using Utility.MVVM;
  using Utility.WPF;

  /// <summary>
  ///   Модель представления настроек администрирования
  /// </summary>
  internal class UserSettingsViewModel : BaseFilterViewModel, IUserSettingsViewModel
  {
    /// <summary>
    ///   Список организаций
    /// </summary>
    public ObservableCollection<IUserSettingsCompanyAdapter> Companies { get; } = new ObservableCollection<IUserSettingsCompanyAdapter>();

    /// <summary>
    ///   Вспомогательный сервис при работе с единице работы
    /// </summary>
    private readonly IAdminUoWService _uowService;

    /// <summary>
    ///   Реализует вызовы запросов через DAL-сервисы
    /// </summary>
    private readonly IAdminDalFacade _dalFacade;

    /// <summary>
    ///   Вспомогательный сервис для диспетчерезации потоков
    /// </summary>
    private readonly IDispatcherService _dispatcherService;

    /// <summary>
    ///   Вспомогательный сервис для работы с событиями между модулями
    /// </summary>
    private readonly IEventAggregator _eventAggregator;

    /// <summary>
    ///   Идентификатор пользователя
    /// </summary>
    private Guid _userIdentifier;

    /// <summary>
    ///   Вспомогательный обработчик нажатия на кнопку "Применить"
    /// </summary>
    private Action _callback;

    /// <summary>
    ///   Создает новый экземпляр
    /// </summary>
    /// <param name="uowService">Вспомогательный сервис для работы с единицей работы</param>
    /// <param name="dalFacade">Реализует вызовы запросов через DAL-сервисы</param>
    /// <param name="dispatcherService">Вспомогательный сервис для диспетчерезации потоков</param>
    /// <param name="eventAggregator">Вспомогательный сервис для работы с событиями между модулями</param>
    public UserSettingsViewModel(IAdminUoWService uowService, IAdminDalFacade dalFacade, IDispatcherService dispatcherService, IEventAggregator eventAggregator)
    {
      _uowService = uowService;
      _dalFacade = dalFacade;
      _dispatcherService = dispatcherService;
      _eventAggregator = eventAggregator;

      ConfigureCommands();
    }

    /// <summary>
    ///   Наименование
    /// </summary>
    public string Name { get; protected set; }

    /// <summary>
    /// Фильтр по ИНН
    /// </summary>
    public string FilterInn { get; set; }

    /// <summary>
    /// Фильтр по названию
    /// </summary>
    public string FilterName { get; set; }

    /// <summary>
    ///   Признак возможности закрытия диалога
    /// </summary>
    public bool CanCloseDialog { get; protected set; }

    /// <summary>
    ///   Настроить
    /// </summary>
    /// <param name="userIdentifier">Идентификатор пользователя</param>
    /// <param name="callback">Метод, который вызывается после нажатия на кнопку "Применить"</param>
    public void Setup(Guid userIdentifier, Action callback)
    {
      _userIdentifier = userIdentifier;
      _callback = callback;

      using (_uowService.GetReadonlyScope())
      {
        // First throws if no user has this identifier, so Setup needs an existing user.
        var user = _dalFacade.Repositories.UserRepository.Query(new GetAllSpecification<IUser>()).First(u => u.Identifier == _userIdentifier);

        Name = user.Login;
        RaisePropertyChanged(() => Name);
      }

      // Loaded after Name so the list reflects the user just set up.
      GetCompanies();
    }

    /// <summary>
    ///   Требуется ли закрывать фильтр после принятия
    /// </summary>
    /// <returns>Признак закрывать фильтр после принятия</returns>
    protected override bool IsFoldAfterAccept()
    {
      return false;
    }

    /// <summary>
    /// Обработчик нажатия на кнопку "Применить" фильтра
    /// </summary>
    protected override void OnApplyFilter()
    {
      GetCompanies();
    }

    /// <summary>
    /// Обработчик нажатия на кнопку "Сбросить" фильтра
    /// </summary>
    protected override void OnClearFilter()
    {
      FilterInn = string.Empty;
      FilterName = string.Empty;

      GetCompanies();
    }

    /// <summary>
    ///   Сконфигурировать свойства команд
    /// </summary>
    private void ConfigureCommands()
    {
      Commands["CloseCommand"] = new DelegateCommand(Close);
      Commands["SaveCommand"] = new DelegateCommand(Save);
    }

    /// <summary>
    ///   Закрыть
    /// </summary>
    private void Close()
    {
      CanCloseDialog = true;
      RaisePropertyChanged(() => CanCloseDialog);
    }

    /// <summary>
    ///   Сохранить
    /// </summary>
    private void Save()
    {
      using (var uow = _uowService.GetReadWriteScope(false))
      {
        var companies = _dalFacade.Repositories.CompanyRepository.Query(new GetAllSpecification<ICompany>()).ToArray();
        var user = _dalFacade.Repositories.UserRepository.Query(new GetAllSpecification<IUser>()).First(u => u.Identifier == _userIdentifier);

        foreach (var companyAdapter in Companies)
        {
          var company = companies.First(c => c.Identifier == companyAdapter.Identifier);

          var storedUser = company.Users.FirstOrDefault(u => u.User.Identifier == _userIdentifier);

          // Revoking every department removes the user's link to the company rather than storing
          // all-false flags.
          if (companyAdapter.DepartmentsAvailability.All(a => !a.Value))
          {
            company.RemoveUser(user.SecurityIdentifier);
          }
          else if (company.Users.Any() || companyAdapter.DepartmentsAvailability.Any(a => !a.Value))
          {
            if (storedUser == null)
            {
              // Created on first grant so the flags below have a record to land on.
              storedUser = company.AddUser(user, false);
            }

            foreach (var departmentAvailability in companyAdapter.DepartmentsAvailability)
            {
              storedUser.DepartmentsAvailability[departmentAvailability.Key] = departmentAvailability.Value;
            }
          }

          _dalFacade.Repositories.CompanyRepository.Save(company);
        }

        // Everything is committed in one scope, so either every company change is stored or none.
        uow.Commit();
      }

      // The caller's callback and the event fire only after commit, so listeners read saved data.
      _callback?.Invoke();

      _eventAggregator.GetEvent<CompanyUsersChangedEvent>().Publish(new CompanyUsersChangedEvent());

      Close();
    }

    /// <summary>
    ///   Получить организации
    /// </summary>
    private void GetCompanies()
    {
      RunBusy(() =>
      {
        using (_uowService.GetReadonlyScope())
        {
          var companies = _dalFacade.Repositories.CompanyRepository.Query(new GetAllSpecification<ICompany>())
          .Where(c => (string.IsNullOrEmpty(FilterInn) || c.InnString.Contains(FilterInn)) && (string.IsNullOrEmpty(FilterName) || c.Title.ToLower().Contains(FilterName.ToLower()))).ToArray();

          // The query runs inside RunBusy; the bound collection is changed only on the UI thread.
          _dispatcherService.ExecuteInUIThread(() =>
          {
            Companies.Clear();

            Companies.AddRange(companies.Select(c =>
              {
                IDictionary<ModuleType, bool> departmentsAvailability;

                if (c.Users.Any())
                {
                  var user = c.Users.FirstOrDefault(u => u.User.Identifier == _userIdentifier);
                  // The stored flags are copied so edits stay in the adapter until Save. A company
                  // that has users but not this one shows all departments off.
                  departmentsAvailability = user != null ? user.DepartmentsAvailability.ToDictionary(x => x.Key, x => x.Value) : ModuleConstants.ALL_DEPARTMENTS.ToDictionary(m => m, m => false);
                }
                else
                {
                  // A company with no users shows every department as available to this user.
                  departmentsAvailability = ModuleConstants.ALL_DEPARTMENTS.ToDictionary(m => m, m => true);
                }

                return new UserSettingsCompanyAdapter(c, departmentsAvailability);
              })
             .ToArray());
          });
        }
      });
    }
  }
}
