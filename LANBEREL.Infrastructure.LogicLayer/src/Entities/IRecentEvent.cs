/*
 * Describes a recent event for display: its module, date, company, description, type and document
 * identifier, plus an action that navigates to its source.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Entities
{
	using System;

	using LANBEREL.Repository.Enums;

	/// <summary>
	/// Представляет интерфейс последнего события
	/// </summary>
	public interface IRecentEvent
	{
		ModuleType Module { get; }

		DateTime Date { get; }

		string CompanyName { get; }

		string EventDescription { get; }

		string Type { get; }

		string DocumentIdentifier { get; }

		Action NavigateToEventSource { get; }
	}
}
