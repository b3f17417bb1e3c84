/*
 * Backs the contractor invitation dialog: it waits for a ViewMessageEvent carrying the invitation
 * document, then reads the related message and the contractor's route to fill sender, recipient,
 * state and date. The accept, reject and delete commands each build a contractor activity for the
 * document's party and connection and hand it to RunActivity, which opens a progress host and
 * publishes a run request. The callback attached to that request refreshes the view and publishes
 * a DocumentChangedEvent to other listeners. Closing the dialog drops the event subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
	internal class EdoInvitationViewModel : WithCommandsViewModel, IEdoInvitationViewModel
	{
		public EdoInvitationViewModel(IEventAggregator eventAggregator
			, IExchangeUserProcessingFactory userProcessingFactory
			, IEdoUoWService uowService
			, IEdoDalFacade dalFacade
			, IEdoActivitiesSet activities
			, IHostContentFactory hostFactory
			, IRegionManager regionManager
			, IDocumentSummaryService documentSummary)
		{
			_eventAggregator = eventAggregator;
			_userProcessingFactory = userProcessingFactory;
			_uowService = uowService;
			_dalFacade = dalFacade;
			_activities = activities;
			_hostFactory = hostFactory;
			_regionManager = regionManager;
			_documentSummary = documentSummary;
			DialogRequest = new CanCloseUserDialogRequestt();
			ConfigureCommands();
			SubscriveEvents();
		}

		public ContractorRouteState State { get; private set; }

		public string SenderName { get; private set; }

		public string RecipientName { get; private set; }

		public DateTime Date
		{
			get
			{
				// Before any ViewMessageEvent has supplied a document, the date reads as
				// DateTime.MinValue instead of throwing.
				if (_invitationDocument == null)
					return DateTime.MinValue;

				return _invitationDocument.CreationDate.ToLocalTime();
			}
		}

		public bool CanCloseDialog
		{
			get { return _canClose; }
			set
			{
				_canClose = value;
				// Setting true, as CloseCommand does, first drops every event subscription, so a
				// closed dialog no longer reacts to ViewMessageEvent; setting false clears
				// nothing.
				if (value)
					CleanViewModel();

				RaisePropertyChanged(() => CanCloseDialog);
			}
		}

		public bool KeepAlive
		{
			get { return false; }
		}

		public CanCloseUserDialogRequestt DialogRequest { get; private set; }

		private void Configure()
		{
			IMessage message;
			using (_uowService.GetReadonlyScope())
			{
				// The query runs inside a read-only unit-of-work scope, and First throws if no
				// message matches the document's related message identifier.
				message = _dalFacade.Repositories.MessageRepository.Query(new EdoMessageQueryParam { Identifier = _invitationDocument.RelatedMessageIdentifier.ToString() }).First();
			}

			// For an incoming message the partner organization is the sender and the own company
			// is the recipient; for an outgoing one the roles are reversed.
			if (message.Direction == MessageDirection.In)
			{
				SenderName = _invitationDocument.AssociateContractingParty.LegalInfo.OrganizationName;
				RecipientName = _invitationDocument.Connection.Company.TitleWithComment;
			}
			else
			{
				RecipientName = _invitationDocument.AssociateContractingParty.LegalInfo.OrganizationName;
				SenderName = _invitationDocument.Connection.Company.TitleWithComment;
			}

			// The state comes from the party's route whose connection identifier matches the
			// document's connection; First throws if the party has no such route.
			State = _invitationDocument.AssociateContractingParty.Routes.First(r => r.ConnectionIdentifier == _invitationDocument.Connection.Identifier).State;

			// The name and state properties have private setters that raise nothing, and Date is
			// computed from the document, so all four are announced here explicitly.
			RaisePropertyChanged(() => State);
			RaisePropertyChanged(() => SenderName);
			RaisePropertyChanged(() => RecipientName);
			RaisePropertyChanged(() => Date);
		}

		private void SubscriveEvents()
		{
			// The list passed along here is the one CleanViewModel invokes and then empties, so
			// unsubscribing goes through it.
			_eventAggregator.GetEvent<ViewMessageEvent>().Subscribe(HandleViewMessage, _unSubscriptionActions);
		}

		private void HandleViewMessage(ViewMessageEvent arg)
		{
			_invitationDocument = arg.Document;
			Configure();
		}

		private void CleanViewModel()
		{
			_unSubscriptionActions.Foreach(UnsubAction => UnsubAction.Invoke());
			_unSubscriptionActions.Clear();
		}

		private void ConfigureCommands()
		{
			// Entries go by string key into _commands, which this class uses but does not declare.
			_commands["AcceptCommand"] = new DelegateCommand(HandleAccept);
			_commands["RejectCommand"] = new DelegateCommand(HandleReject);
			_commands["DeleteCommand"] = new DelegateCommand(HandleDelete);
			_commands["CloseCommand"] = new DelegateCommand(() => CanCloseDialog = true);
		}

		private void HandleAccept()
		{
			// Every handler reads _invitationDocument, so the commands only work after a
			// ViewMessageEvent has supplied it; accepting runs the re-invite activity for that
			// party and connection.
			RunActivity(_activities.GetContractorReInviteActivity(_invitationDocument.AssociateContractingParty, _invitationDocument.Connection));
		}

		private void HandleReject()
		{
			RunActivity(_activities.GetContractorRejectInviteActivity(_invitationDocument.AssociateContractingParty, _invitationDocument.Connection));
		}

		private void HandleDelete()
		{
			RunActivity(_activities.GetContractorRejectInviteActivity(_invitationDocument.AssociateContractingParty, _invitationDocument.Connection));
		}

		private void RunActivity(IActivity activity)
		{
			var host = _hostFactory.CreateHost();

			// The host is raised through the dialog request, and its region is navigated to the
			// progress report view before the run event is published.
			DialogRequest.Raise(host);
			_regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

			var activitySetUpReporterEventArg =
				new ActivityRunReportingEventArg("Отправка документов"
					, "Отправка документов прошла успешно"
					, new Dictionary<IActivity, Action>()
						{
							{
								activity,
								() =>
									{
										// When the action paired with the activity in the
										// dictionary is invoked, it reloads the names and route
										// state via Configure, then sends other subscribers a
										// fresh summary of the changed document.
										Configure();
									
										_eventAggregator.GetEvent<DocumentChangedEvent>().Publish(
											new DocumentChangedEventArg(_documentSummary.GetInfoAbout(_invitationDocument)));
									}
							}
						});

			_eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(activitySetUpReporterEventArg);
		}

		private readonly IEventAggregator _eventAggregator;
		private readonly IExchangeUserProcessingFactory _userProcessingFactory;
		private readonly IEdoUoWService _uowService;
		private readonly IEdoDalFacade _dalFacade;
		private readonly IEdoActivitiesSet _activities;
		private readonly IHostContentFactory _hostFactory;
		private readonly IRegionManager _regionManager;
		private readonly IDocumentSummaryService _documentSummary;
		private readonly IList<Action> _unSubscriptionActions = new List<Action>();

		private IDocument _invitationDocument;
		private bool _canClose;
	}
}
