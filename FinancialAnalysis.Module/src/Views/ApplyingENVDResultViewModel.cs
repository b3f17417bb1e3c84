/*
 * Shows the outcome of an ENVD applicability check and lets the user open an ENVD declaration for
 * it. ContextInit synchronously copies the company and check result from the wizard context into
 * bindable properties. OpenDeclarationCommand then converts the stored result to an XML stream,
 * raises a dialog that hosts new content, and publishes an ExternalCreateDocument event whose
 * callback navigates inside that host's region. ContextInit must run before the command is used,
 * since the command reads the stored result and its company.
 */
namespace FinancialAnalysis.Module.Views
{
    using System;
    using System.IO;
    using System.Windows.Input;
    using FinancialAnalysis.LogicLayer.ENVD;
    using FinancialAnalysis.LogicLayer.Entities;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Infrastructure.Interface.Services;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;

    /// <summary>ViewModel для результата проверки о возможности применения ЕНВД</summary>
    public class ApplyingENVDResultViewModel : WithCommandsViewModel, IWizardContextProvider<ApplyingENVDResultContext>,
        INavigationAware, IRegionMemberLifetime
    {
        private IEventAggregator _eventAggregator;
        private ICompany _company;
        private IRegionManager _regionManager;
        /// <summary>
        /// Null until ContextInit copies the verdict; true or false afterwards.
        /// </summary>
        private bool? _result;
        private ICommand _openDeclarationCommand;
        private string _companyName;
        /// <summary>
        /// Check result stored by ContextInit. OnApplying reads its company and year, so it and its
        /// company must be set before the command runs.
        /// </summary>
        private ИВозможностьПримененияЕНВД _applying;
        private IHostContentFactory _hostFactory;
        private bool _isIndividual;
        private EnvdRequestConverter _requestConverter;

        /// <summary>Конструктор</summary>
        /// <param name="eventAggregator">Агрегатор событий</param>
        /// <param name="regionManager">Менеджер регионов</param>
        /// <param name="hostFactory">Фабрика хостов</param>
        /// <param name="requestConverter">Конвертер формата документа в формат для отправки в ФНС</param>
        public ApplyingENVDResultViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IHostContentFactory hostFactory, EnvdRequestConverter requestConverter)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _requestConverter = requestConverter;

            // Created in the constructor, so OnApplying always has a request to raise.
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfigureCommands();
        }

        /// <summary>Итог проверки (null - проверка ещё не завершена)</summary>
        public bool? Result
        {
            get
            {
                return _result;
            }

            private set
            {
                _result = value;
                RaisePropertyChanged(() => Result);
            }
        }

        /// <summary>Является ли компания физическим лицом</summary>
        public bool IsIndividual
        {
            get
            {
                return _isIndividual;
            }

            private set
            {
                _isIndividual = value;
                RaisePropertyChanged(() => IsIndividual);
            }
        }

        /// <summary>Название компании</summary>
        public string CompanyName
        {
            get
            {
                return _companyName;
            }

            private set
            {
                _companyName = value;
                RaisePropertyChanged(() => CompanyName);
            }
        }

        /// <summary>Команда открытия декларации по ЕНВД в приложении ФНС для заполнения</summary>
        public ICommand OpenDeclarationCommand
        {
            get
            {
                return _openDeclarationCommand;
            }

            private set
            {
                _openDeclarationCommand = value;
                RaisePropertyChanged(() => OpenDeclarationCommand);
            }
        }

        /// <summary>Запрос диалогового окна</summary>
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        /// <inheritdoc/>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Accepts every navigation request, so Prism reuses an existing instance of this view
            // model.
            return true;
        }

        /// <inheritdoc/>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <inheritdoc/>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if(_company != null)
            {
                CompanyName = _company.CompanyFullName;
            }
        }

        /// <inheritdoc/>
        public bool KeepAlive
        {
            get
            {
                // False makes Prism remove the view from its region when it is deactivated.
                return false;
            }
        }

        /// <summary>Конфигурирует команды</summary>
        private void ConfigureCommands()
        {
            // Built with no can-execute condition, so the bound control stays enabled whatever
            // Result holds.
            OpenDeclarationCommand = new DelegateCommand(OnApplying);
        }

        /// <summary>При открытии декларации по ЕНВД в приложении ФНС</summary>
        private void OnApplying()
        {
            // XML form of the check result. It is registered below as the content of the new
            // document.
            Stream str = _requestConverter.ConvertToXml(_applying);

            var content = _hostFactory.CreateHost();

            // The host dialog is raised before the event is published, and the callback below
            // navigates inside this host's region, named by content.RegionName.
            DialogRequest.Raise(content);

            // Receives a navigation target from whoever handles the event and shows it in the
            // host's region.
            Action<string> uriResult = (string par) =>
            {
                _regionManager.RequestNavigate(content.RegionName, par);
            };

            // Carries the module type, the company of the check, the navigation callback and the
            // year of the check.
            var param = new ExternalCreateDocumentArg(ModuleType.Analisys, _applying.Компания, uriResult, _applying.Год);

            // Each value is registered under its own key, and the stream from the converter goes
            // in as the document content.
            param.RegistrateParam(str, "ex:CreateContent");
            param.RegistrateParam("34", "exCreate:Period");
            // Organization taxpayers get one form code. Every other taxpayer type, including both
            // individual kinds, gets the other.
            if(_applying.Компания.TaxpayerType == TaxpayerTypeEnum.Organization)
            {
                param.RegistrateParam("1111022", "exCreate:ZendatraFormKnd");
            }
            else
            {
                param.RegistrateParam("1112012", "exCreate:ZendatraFormKnd");
            }

            // Publishing is the last step, so every parameter is registered before any subscriber
            // sees the argument.
            _eventAggregator.GetEvent<ExternalCreateDocument>().Publish(param);
        }

        /// <inheritdoc/>
        public void ContextInit(ApplyingENVDResultContext context, Action<Exception> onErrorCallback)
        {
            // The context and its company must be non-null, because the company name is read
            // directly with no check.
            _company = context.Company;
            CompanyName = _company.CompanyFullName;
            _applying = context.Result;
            // Copies the service's verdict unchanged, so Result stops being null from here on.
            Result = _applying.ВозможностьПрименения;
            // IsIndividual is true only for the two individual taxpayer types, and it stays
            // unchanged when the result carries no company.
            if(_applying.Компания != null)
            {
                IsIndividual = _applying.Компания.TaxpayerType == TaxpayerTypeEnum.IndividualWithoutWorkers || _applying.Компания.TaxpayerType == TaxpayerTypeEnum.IndividualWithWorkers;
            }
        }
    }
}
