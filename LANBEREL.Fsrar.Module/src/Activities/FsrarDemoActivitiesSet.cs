/*
 * A demo variant of the activities set that forwards every dependency unchanged to the base
 * constructor and overrides no getter, so as shown it produces the same activities as the base
 * set. Only the virtual getters could be replaced in a type like this; the certificate-update
 * getter cannot.
 */
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.FormInfrastructure;
using LANBEREL.Fsrar.FormInfrastructure.Talmetra;
using LANBEREL.Fsrar.FormInfrastructure.SearchParams;
using LANBEREL.Fsrar.LogicLayer.ReportingStatistic;
using LANBEREL.Fsrar.LogicLayer.Settings;
using LANBEREL.Fsrar.LogicLayer.WorkWithDocuments;
using LANBEREL.Fsrar.LogicLayer.WorkWithDocuments.Import;
using LANBEREL.Fsrar.Module.Factories;
using LANBEREL.Fsrar.Transport;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Fsrar.Module.Activities
{
    public class FsrarDemoActivitiesSet : FsrarActivitiesSet
    {
        /// <summary>
        /// Parameter order matches the base constructor one to one; the application settings
        /// argument has a different name here but occupies the same position.
        /// </summary>
        public FsrarDemoActivitiesSet(ISearchParamService searchService, IFsrarDalFacade dalFacade, IFsrarUoWService uowService,
            IFileImportersFactory importersFactory, IFsrarReportingStatisticRepository reportingStatistic, ITransportFacade transportFacade,
            IFsrarSettingsRepository settingsRepository, IDocumentInfoFactory documentInfoFactory, IFsrarTalmetraService talmetraService, IWcfFactory wcfFactory,
            IInfrastructureUoWService uowInfrastructureService, IInfrastructureDalFacade infrastructureDalFacade, IEventAggregator eventAggregator,
            IFsrarFormInfoRepository formRepository, ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate, IApplicationSettingsService applicationSettings,
            IDispatcherService dispatcherService, IFsrarViewFactory viewFactory, IFileService fileService)
            : base(searchService, dalFacade, uowService, importersFactory, reportingStatistic, transportFacade, settingsRepository, documentInfoFactory, talmetraService,
            wcfFactory, uowInfrastructureService, infrastructureDalFacade, eventAggregator, formRepository, checkNeedRereleaseCertificate, applicationSettings, dispatcherService,
            viewFactory, fileService)
        {
        }
    }
}
