/*
 * A calendar event that carries the identifiers of related reports, given at construction. The
 * sequence reference is stored without copying, while the tax lists still come lazily from the
 * base parameters.
 */
using System;
using System.Collections.Generic;

using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities.Calendar
{
	public class SimpleCalendarEvent : CalendarEvent
	{
		public SimpleCalendarEvent(Func<RequestReportParamsEventArg> requestParametersFunc, ModuleType module, IEnumerable<string> relatedReportsIdentifiers) : base(requestParametersFunc, module)
		{
			RelatedReportsIdentifiers = relatedReportsIdentifiers;
		}

		public IEnumerable<string> RelatedReportsIdentifiers { get; private set; }
	}
}
