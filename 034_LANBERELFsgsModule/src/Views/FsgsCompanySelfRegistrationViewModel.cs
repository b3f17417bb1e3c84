using System;
using System.ComponentModel;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.Crypto;
using TORDALOR.Utility.Misc;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.Synchronization;
using LANBEREL.Fsgs.Repository.CommonTypes;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy.AbonentRegService;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.UnitOfWork;
using SresService = LANBEREL.Resources.Common.Text;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Company edit for a company registered by itself: the ordinary company edit, which leaves
    /// out the registration on the server.
    /// </summary>
    public class FsgsCompanySelfRegistrationViewModel : FsgsCompanyEditViewModel, IFsgsCompanySelfRegistrationViewModel
    {
        public FsgsCompanySelfRegistrationViewModel(IEventAggregator eventAggregator, IApplicationState appState,
            IViewModelErrorsInfo errorsInfo, IFsgsOkpoFactory fsgsOkpoFactory, IFsgsTogsFactory fsgsTogsFactory,
            IHostContentFactory hostFactory, ICertStoreDialogFactory certDlgFactory, IRegionManager regionManager,
            IFsgsSettingsService settingsService, ICertificateBoxFactory certBoxFactory, IFsgsUoWService uowService,
            IFsgsDalFacade dalFacade, IFsgsConnectionImporter connectionImporter, IFsgsActivitiesSet activitiesSet,
            IVariableResources variableResources, IFsgsSyncService fsgsSyncService, IWcfFactory wcfFactory,
            ILoggerFacade logger, IFsgsDepartmentDialogFactory departmentDialogFactory,
            IApplicationSettingsService appSettings, IDispatcherService dispatcherService)
            : base(eventAggregator, appState, errorsInfo, fsgsOkpoFactory, fsgsTogsFactory, hostFactory, certDlgFactory,
            regionManager, settingsService, certBoxFactory, uowService, dalFacade, connectionImporter, activitiesSet, variableResources,
            fsgsSyncService, wcfFactory, logger, departmentDialogFactory, appSettings, dispatcherService)
        {
        }
    }
}
