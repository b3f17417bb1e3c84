/*
 * Handles a request from another module to create a tax document. Requests for other modules are
 * ignored. For the rest, it finds the form by KND, year and period, then the company's connection
 * and a route. It stores the year, the period code and any supplied content in the module
 * environment, opens the tax document view through the caller, and publishes ViewDocumentEvent in
 * create-new mode. Any lookup that finds nothing ends the handling silently, before the
 * environment is touched.
 */
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface.Constants;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
{
    /// <summary>
    /// Creates a new tax document requested by another module: the form is found by the given KND,
    /// year and period, the given content is handed to the document view as generated content, and
    /// the caller opens the document view.
    /// </summary>
    public class ExternalCreateDocumentEventHandler : IPracticesEventHandler<ExternalCreateDocumentArg>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;
        private readonly IFormSchemasFacade _formsFacade;
        private readonly ITaxModuleEnvironment _moduleEnvironment;

        public ExternalCreateDocumentEventHandler(IEventAggregator eventAggregator, ITaxUoWService uowService, ITaxDalFacade dalFacade,
            IFormSchemasFacade formsFacade, ITaxModuleEnvironment moduleEnvironment)
        {
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _formsFacade = formsFacade;
            _moduleEnvironment = moduleEnvironment;
        }

        public void Handle(ExternalCreateDocumentArg arg)
        {
            // Only requests addressed to the tax module are handled here.
            if (arg.Module != ModuleType.Tax)
                return;

            var knd = arg.GetParam<string>(ExternalCreateDocumentParamNames.ZendatraFormKnd);
            var periodCode = arg.GetParam<string>(ExternalCreateDocumentParamNames.Period);
            // The form is matched by Identifier against the KND among the forms creatable for that
            // year; if none matches, nothing happens.
            var reportingInfo = _formsFacade.GetAllInfosForCreating(arg.Year).FirstOrDefault(i => i.Identifier == knd);
            if (reportingInfo == null)
                return;
            // An unknown period code leaves period null, and it is passed to GetFormByPeriod as
            // is; only a null form result stops the handling.
            var period = _formsFacade.GetPeriodsFor(reportingInfo, arg.Year).FirstOrDefault(p => p.PeriodCode == periodCode);
            var formInfo = _formsFacade.GetFormByPeriod(reportingInfo, period, arg.Year, true);
            if (formInfo == null)
                return;

            Tax.DAL.Entities.IConnection connection;
            // The connection query runs inside a unit-of-work scope, and the first connection of
            // the company is taken.
            using (_uowService.GetScope())
            {
                connection = _dalFacade.Repositories.ConnectionRepository
                    .Query(new ConnectionQueryParam { CompanyIdentifier = arg.Company.Identifier })
                    .FirstOrDefault();
            }
            if (connection == null)
                return;
            var taxCode = arg.GetParam<string>(ExternalCreateDocumentParamNames.ZendatraRoute);
            // Route fallback: the route with the requested tax code, else the main route, else the
            // first route. The result is null when the connection has no routes.
            var route = connection.Routes.FirstOrDefault(r => r.TaxCode == taxCode)
                        ?? connection.Routes.FirstOrDefault(r => r.IsMain)
                        ?? connection.Routes.FirstOrDefault();

            _moduleEnvironment.AddParameter(ModuleEnvironmentParams.WorkingDocumentYear, arg.Year);
            _moduleEnvironment.AddParameter(ModuleEnvironmentParams.WorkingDocumentPeriod, periodCode);
            // The content is optional; without it, no GeneratedContent parameter is added.
            if (arg.ContainsParam(ExternalCreateDocumentParamNames.Content))
                _moduleEnvironment.AddParameter(ModuleEnvironmentParams.GeneratedContent, arg.GetParam<Stream>(ExternalCreateDocumentParamNames.Content));

            // The environment parameters are all set before the view is opened and the create
            // event is published.
            arg.OpenAction(ViewNames.TaxDocumentView);
            _eventAggregator.GetEvent<ViewDocumentEvent>()
                .Publish(new ViewDocumentEventArg(null, ViewMode.CreateNew, connection, formInfo, route));
        }
    }
}
