/*
 * A calendar event tied to a report. Its report identifier and period code are read from the
 * lazily fetched parameters, so the first access to either one triggers the base class request.
 */
using System;

using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities.Calendar
{
	public class ReportCalendarEvent : CalendarEvent
	{
		public ReportCalendarEvent(Func<RequestReportParamsEventArg> requestParametersFunc, ModuleType module) : base(requestParametersFunc, module)
		{
		}

		public string ReportIdentifier { get { FillParametersifNeed(); return _parameters.ReportIdentifier; } }

		public string PeriodCode { get { FillParametersifNeed(); return _parameters.PeriodCode; } }
	}
}
