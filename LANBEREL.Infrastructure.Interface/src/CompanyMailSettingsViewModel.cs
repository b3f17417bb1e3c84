/*
 * Base view model for a company's mail settings: it exposes a bindable mail-exchange flag that
 * starts as true, and subscribes to company events so subclasses react when a company is loaded
 * for editing or its edit completes.
 */
using System;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.Interface.Events;

namespace LANBEREL.Infrastructure.Interface
{
	public abstract class CompanyMailSettingsViewModel : BaseViewModel, ICompanyMailSettingsViewModel
	{
		protected bool _canExchangeMail;
		protected IEventAggregator _eventAggregator;

		public CompanyMailSettingsViewModel(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;
			_canExchangeMail = true;
			// SubscribeEvents is virtual and runs from this base constructor, so an override runs
			// before the derived constructor body sets its own fields.
			SubscribeEvents();
		}

		public bool CanExchangeMail
		{
			get
			{
				return _canExchangeMail;
			}
			set
			{
				_canExchangeMail = value;
				RaisePropertyChanged(() => CanExchangeMail);
			}
		}

		protected virtual void SubscribeEvents()
		{
			_eventAggregator.GetEvent<CompanyEditCompleteEvent>().Subscribe(x => OnCompanyChangeCompleted(x.Company, x.WorkMode));
			_eventAggregator.GetEvent<CompanyForEditLoadedEvent>().Subscribe(OnLoad);
		}

		protected abstract void OnLoad(CompanyForEditLoadedEvent arg);
		protected abstract void OnCompanyChangeCompleted(ICompany company, WorkMode WorkMode);

	}
}
