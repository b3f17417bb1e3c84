/*
 * Dialog view model that lets the user fill in missing responsible-person names and main KPP for a
 * set of connections, then saves them. Setup wraps each given connection in a ConnectionAdapter.
 * The save commands write only the adapters marked as edited: first their companies in an
 * infrastructure unit of work, then the connections themselves in an Edo unit of work. Closing is
 * signalled by setting CanCloseDialog and raising its change notification.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Repositories;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Utility.Extensions;
using Microsoft.Practices.Prism.Commands;
using System.Linq.Expressions;

namespace LANBEREL.Edo.Module.Views
{
	internal class EdoCompanyFillParamsViewModel : WithCommandsViewModel, IEdoCompanyFillParamsViewModel
	{
		public ObservableCollection<ConnectionAdapter> Connections { get; }= new ObservableCollection<ConnectionAdapter>();

		private readonly IEdoUoWService _uowService;
		private readonly IEdoDalFacade _dalFacade;
		private readonly IInfrastructureUoWService _uowInfService;
		private readonly IInfrastructureDalFacade _dalInfFacade;

		public EdoCompanyFillParamsViewModel(IEdoUoWService uowService, IEdoDalFacade dalFacade, IInfrastructureUoWService uowInfService, IInfrastructureDalFacade dalInfFacade)
		{
			_uowService = uowService;
			_dalFacade = dalFacade;
			_uowInfService = uowInfService;
			_dalInfFacade = dalInfFacade;

			ConfigureCommands();
		}
		public void Setup(IEnumerable<IConnection> connectionsForFill)
		{
			// Appends rather than replaces, so calling Setup twice lists the same connections
			// twice.
			Connections.AddRange(connectionsForFill.Select(c => new ConnectionAdapter(c)));
		}
		void ConfigureCommands()
		{
			_commands["SaveExitCommand"] = new DelegateCommand(() => Save(true));
			_commands["SaveCommand"] = new DelegateCommand(() => Save(false));
			_commands["CloseCommand"] = new DelegateCommand(() =>
			{
				CanCloseDialog = true;
				RaisePropertyChanged(()=>CanCloseDialog);
				});
		}
		void Save(bool canClose)
		{
			// Companies are committed in their own scope before the connection scope opens, so the
			// two commits are separate.
			using (var scope = _uowInfService.GetScope())
			{
				foreach (var i in Connections.Where(t => t.IsEdited))
				{
					_dalInfFacade.Repositories.CompaniesRepository.Save(i.AdaptedItem.Company);
				}
				scope.Commit();
			}
			using (var scope=_uowService.GetScope())
			{
				foreach(var i in Connections.Where(t=>t.IsEdited))
				{
					// The flag is cleared only in this second loop, so the company loop above sees
					// the same set of edited adapters.
					i.IsEdited = false;
					_dalFacade.Repositories.ConnectionRepository.Save(i.AdaptedItem);
				}
				scope.Commit();
			}
			// SaveCommand passes false and keeps the dialog open after saving; SaveExitCommand
			// passes true.
			if (canClose)
			{
				CanCloseDialog = true;
				RaisePropertyChanged(() => CanCloseDialog);
			}
		}
		public bool KeepAlive => false;
		public bool CanCloseDialog { get; private set; }
	}
}
