/*
 * Dialog view model whose fill command finds connections that still need details filled in. It
 * looks for available, non-archived connections of individual taxpayers that lack a main KPP or a
 * responsible person's first or last name. Companies that the infrastructure store lists as
 * read-only are skipped. The command then marks this dialog closable. If any connections match, it
 * opens a modal host, navigates it to the fill-params view and passes the list to that view's
 * model through Setup. The close command only flags the dialog as closable.
 */
using System.Collections.Generic;
using LANBEREL.Edo.DAL;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Events;
using System;
using System.Linq;
using LANBEREL.Edo.DAL.Repositories;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.UnityExtensions;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Edo.Module.Constants;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Utility;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.UnitOfWork;
using LANBEREL.InfoServiceProxy;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Edo.Module.Views
{
	internal class EdoResponsibleNotifyViewModel : WithCommandsViewModel, IEdoResponsibleNotifyViewModel
	{
		public bool KeepAlive => false;

		public bool CanCloseDialog { get; private set; }

		public EdoResponsibleNotifyViewModel(IEventAggregator eventAggregator,
			IHostContentFactory hostFactory,
			IRegionManager regionManager,
			IEdoUoWService uowService,
			IEdoDalFacade dalFacade,
			IInfrastructureUoWService uowInfService,
			IInfrastructureDalFacade dalInfFacade)
		{
			_commands["CloseCommand"] = new DelegateCommand(() =>
			{
				CanCloseDialog = true;
				RaisePropertyChanged(() => CanCloseDialog);
			});
			_commands["FillCommand"] = new DelegateCommand(() =>
			{
				IEnumerable<string /* companyIdentifier */> readonlyCompanies;
				using (uowInfService.GetReadonlyScope())
				{
					// The read-only identifiers are loaded first, in their own read-only scope, so
					// the filter below can exclude those companies.
					readonlyCompanies = dalInfFacade.Repositories.CompaniesRepository.GetReadOnlyCompaniesIdentifiers();
				}


				IEnumerable<IConnection> notFilledConnections;
				using (uowService.GetReadonlyScope())
				{
					// Only IsAvailable and IsArchive go into the query parameters; the remaining
					// conditions are applied with Where. ToArray materialises the result before
					// the scope ends. For example, an IndividualWithWorkers company with no last
					// name is kept, unless its Identifier's string form is in the read-only list.
					notFilledConnections = dalFacade.Repositories.ConnectionRepository.Query(new EdoConnectionQueryParam
					{
						IsAvailable = true,
						IsArchive = false
					})
						.Where(c => (c.Company.Codes.MainKpp.IsNull() ||
									c.ResponsibleFirstName.IsNull() ||
									c.ResponsibleLastName.IsNull())
									&&
									(c.Company.TaxpayerType==TaxpayerTypeEnum.IndividualWithWorkers || c.Company.TaxpayerType==TaxpayerTypeEnum.IndividualWithoutWorkers)
									&&
									!readonlyCompanies.Contains(c.Company.Identifier.ToString()))
						.ToArray();
				}

				// This dialog is flagged closable whether or not anything was found, before the
				// next dialog is opened.
				CanCloseDialog = true;
				RaisePropertyChanged(() => CanCloseDialog);
				if (notFilledConnections.Any())
				{
					var host = hostFactory.CreateHost();
					eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(host);
					regionManager.RequestNavigate(host.RegionName, Constants.ViewNames.EdoCompanyFillParamsView);
					// The view model is taken from the host's region after navigation has filled
					// it, and receives the already materialised array.
					regionManager.GetViewModel<IEdoCompanyFillParamsViewModel>(host.RegionName)
						.Setup(notFilledConnections);
				}

			});

		}
	}
}
