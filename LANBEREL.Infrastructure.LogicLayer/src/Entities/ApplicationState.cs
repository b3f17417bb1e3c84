/*
 * Keeps the current user's state in the application: the selected company, the company opened for
 * editing, the selected directory part, the exit code and the start window height. Setting the
 * selected company stores it and also broadcasts it through the Prism event aggregator.
 * Subscribers to SelectedCompanyChangedEvent get the new value without having to poll.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;

namespace LANBEREL.Infrastructure.LogicLayer.Entities {
	/// <summary>
	/// Хранение текущего состояния пользователя в приложении
	/// </summary>
	public class ApplicationState : IApplicationState, IApplicationDataState {
		#region .ctor
		public ApplicationState( IEventAggregator eventAggregator ) {
			_eventAggregator = eventAggregator;
		}
		#endregion

		#region Private Members
		protected ICompany _currentSelectedCompany;
		private IEventAggregator _eventAggregator;
		#endregion

		#region IApplicationState Members
		public ICompany CurrentSelectedCompany {
			get { return _currentSelectedCompany; }
			set { 
				_currentSelectedCompany = value;
				// Publishes only after the field is assigned, so a subscriber that reads
				// CurrentSelectedCompany back sees the new value. Assigning the same company again
				// still publishes.
				_eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Publish(value);
			}
		}
		/// <summary>
		/// Организация, которую нужно отредактировать
		/// </summary>
		public ICompany OpenForEditCompany { get; set; }
		/// <summary>
		/// Выбранная часть справочника(ТО, МРИ и тд)
		/// </summary>
		public HeaderPartsNames SelectedPart { get; set; }
		/// <summary>
		/// Код выхода приложения
		/// </summary>
		public int? ApplicationExitCode { get; set; }
		/// <summary>
		/// Начальная высота основного окна
		/// </summary>
		public double WindowStartHeight { get; set; }
		#endregion

		#region IApplicationDataState members

		public bool UseCurrentUserRestrictions {
			// Always returns true and has no setter.
			get { return true; }
		}

		public List<ICompany> CompaniesAvailableForCurrentUser { get; set; }
		#endregion
	}
}
