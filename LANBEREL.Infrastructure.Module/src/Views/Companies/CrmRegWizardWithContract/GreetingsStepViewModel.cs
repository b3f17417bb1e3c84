/*
 * First step of the contract wizard. GoNext empties the register directory and checks through the
 * info service that this client's version is not below the server's critical version. It then
 * navigates to the contract step and passes on the WizardContext it received from a Greetings
 * StepEvent. A failed check is logged and shown through ErrorDialog, and the wizard stays on this
 * step.
 */
using System;
using System.IO;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.Interface.Wizard;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    public class GreetingsStepViewModel : WithCommandsViewModel, IRegionMemberLifetime
    {
        private readonly IErrorsHandlerService _errorsHandlerService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly IWcfFactory _wcfFactory;

        private readonly ILoggerFacade _logger;

        private volatile bool _isBussy;

        /// <summary>
        /// Set only by a StepEvent of type Greetings. Both the Cancel command and the hand-off to
        /// the contract step read it.
        /// </summary>
        private WizardContext _context;

        public bool KeepAlive
        {
            get { return false; }
        }

        public bool IsBusy
        {
            get { return _isBussy; }
            private set
            {
                _isBussy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public UserDialogRequest ErrorDialog { get; set; } = new UserDialogRequest();

        public GreetingsStepViewModel(IErrorsHandlerService errorsHandlerService, IEventAggregator eventAggregator,
            IRegionManager regionManager, IWcfFactory wcfFactory, ILoggerFacade logger)
        {
            if (errorsHandlerService == null) throw new ArgumentNullException("errorsHandlerService");
            if (eventAggregator == null) throw new ArgumentNullException("eventAggregator");
            if (regionManager == null) throw new ArgumentNullException("regionManager");

            _errorsHandlerService = errorsHandlerService;
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _wcfFactory = wcfFactory;
            _logger = logger;

            ConfigureCommands();
            SubscribeEvents();
        }

        private void ConfigureCommands()
        {
            _commands["GoNext"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(GoNext, () => !IsBusy));

            // Publishes CloseEvent with the context's HostRegionName, so it needs _context to be
            // set already.
            _commands["Cancel"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(() => _eventAggregator
                    .GetEvent<CloseEvent>().Publish(_context.GetItem<String>("HostRegionName")), () => !IsBusy));
        }

        /// <summary>
        /// Runs synchronously on the thread that executes the command, including the info service
        /// call.
        /// </summary>
        private void GoNext()
        {
            // удаляем content в папке register
            try
            {
                // Deleting recursively and then recreating leaves an empty register directory. Any
                // failure in either call is ignored and the step continues.
                var dirInfo = new DirectoryInfo(Helper.RegDirPath);
                dirInfo.Delete(true);
                dirInfo.Create();
            }
            catch
            {
            }

            try
            {
                using (var proxy = _wcfFactory.CreateInfoServiceProxy())
                {
                    // Example: a critical version of 2.5.0 against a product version of 2.4.9
                    // compares greater, so the exception carries the critical-version message and
                    // navigation is skipped. Equal versions pass.
                    var clientCriticalVersion = new Version(proxy.Proxy.GetCriticalVersion(ClientType.CommonSps));
                    if (clientCriticalVersion > new Version(CommonUtil.GetProductVersion()))
                    {
                        throw new Exception(clientCriticalVersion.ToCriticalVersionMessage());
                    }
                }

                // Navigation comes before the publish so that the contract step's view model can
                // subscribe and then receive the Contract event with this context.
                _regionManager.RequestNavigate("inf:CrmRegWizardRegion",
                    ViewNames.CrmRegWizardWithContract_ContractStepView);

                _eventAggregator.GetEvent<StepEvent>().Publish(new StepEvent.Payload(StepType.Contract, _context));
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.High);
                ErrorDialog.Raise(ex.Message);
            }
        }

        private void SubscribeEvents()
        {
            // Ignores events for other steps, including the Contract event that this step
            // publishes.
            _eventAggregator.GetEvent<StepEvent>().Subscribe(s => {
                if (s.Type == StepType.Greetings)
                    _context = s.Context;
            });
        }
    }
}
