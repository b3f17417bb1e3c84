/*
 * Immutable record of a recent event: its module, date, company, description, type and document
 * identifier, plus an optional callback that navigates to the event's source.
 */
using System;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.LogicLayer.Entities
{
	public class RecentEvent : IRecentEvent
	{
		/// <summary>
		/// description is stored as EventDescription and id as DocumentIdentifier.
		/// </summary>
		public RecentEvent(ModuleType module, DateTime date, string companyName, string description, string type, string id)
		{
			Date = date;
			CompanyName = companyName;
			EventDescription = description;
			Type = type;
			DocumentIdentifier = id;
			Module = module;
		}

		/// <summary>
		/// Only this constructor sets NavigateToEventSource; with the shorter one it stays null, so
		/// callers must check it before invoking.
		/// </summary>
		public RecentEvent(ModuleType module, DateTime date, string companyName, string description, string type, string id, Action navigateToEventSource)
			: this(module, date, companyName, description, type, id)
		{
			NavigateToEventSource = navigateToEventSource;
		}

		public DateTime Date { get; private set; }

		public string CompanyName { get; private set; }

		public string EventDescription { get; private set; }

		public string Type { get; private set; }

		public string DocumentIdentifier { get; private set; }

		public ModuleType Module { get; private set; }

		public Action NavigateToEventSource { get; private set; }
	}
}
