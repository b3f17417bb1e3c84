/*
 * Deserializes an XML calendar from a stream into OptimizedCalendar types and turns each XML event
 * into a CalendarEvent that holds a deferred callback. Load is the only way to get an instance,
 * because the constructor is private. ConvertOptimizedToBooker matches each XML event to its event
 * type by Id, first among simple event types and then among report event types, and MapModule
 * turns that type's department into a ModuleType. Each callback captures the aggregator, the
 * module and the event date, so report-parameter requests are published only when a callback is
 * invoked, not while loading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Practices.Prism.Events;
using OptimizedCalendar;
using LANBEREL.Infrastructure.Interface.Entities.Calendar;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using CalendarEvent = LANBEREL.Infrastructure.Interface.Entities.Calendar.CalendarEvent;

namespace LANBEREL.Infrastructure.LogicLayer.Entities
{
	public class BookpeekersCalendar
	{
		private BookpeekersCalendar()
		{ }

		public IEnumerable<CalendarEvent> Events { get; set; }

		public static BookpeekersCalendar Load(Stream content, IEventAggregator eventAggregator)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(OptimizedCalendar.Calendar));
			OptimizedCalendar.Calendar calendar;
			using (var reader = System.Xml.XmlReader.Create(content))
			{
				calendar = ((OptimizedCalendar.Calendar)serializer.Deserialize(reader));
			}
			return ConvertOptimizedToBooker(calendar, eventAggregator);
		}

		private static BookpeekersCalendar ConvertOptimizedToBooker(OptimizedCalendar.Calendar calendar, IEventAggregator eventAggregator)
		{
			var bookerCalendar = new BookpeekersCalendar();
			var calendarEvents = new List<CalendarEvent>();

			// A missing Event array is treated as empty, which gives a calendar with no events.
			foreach (var xmlEvent in calendar.Event ?? new OptimizedCalendar.CalendarEvent[0])
			{
				CalendarEvent calendarEvent;
				// calendar.EventsTypes and its EventType array must be non-null here, or the
				// lookup throws.
				EventTypeBase eventType = calendar.EventsTypes.EventType.FirstOrDefault(e => e.Id==xmlEvent.Type);
				if (eventType != null)
				{
					// The match is cast to the simple event type to reach Department and
					// RelatedReportIdentifier.
					var simpleEventType = (CalendarEventsTypesEventType) eventType;
					var module = MapModule(simpleEventType.Department);
// ReSharper disable ImplicitlyCapturedClosure
					calendarEvent = new SimpleCalendarEvent(() =>
					{
						// The combined result starts with an empty report identifier and collects
						// values from every related report's request.
						var eventAggregatorParams = new RequestReportParamsEventArg(module,string.Empty, xmlEvent.Date);
	
						if (simpleEventType.RelatedReportIdentifier != null)
						{
							foreach (var report in simpleEventType.RelatedReportIdentifier)
							{
								var arg = new RequestReportParamsEventArg(module, report, xmlEvent.Date);
								// After each Publish, the four arrays read from arg are merged
								// into the combined result by set union, so a value that comes
								// back from two reports appears only once.
								eventAggregator.GetEvent<RequestReportParamsEvent>().Publish(arg);

								eventAggregatorParams.NDS = eventAggregatorParams.NDS.Union(arg.NDS).ToArray();
								eventAggregatorParams.OtherTaxes = eventAggregatorParams.OtherTaxes.Union(arg.OtherTaxes).ToArray();
								eventAggregatorParams.TaxationSystem = eventAggregatorParams.TaxationSystem.Union(arg.TaxationSystem).ToArray();
								eventAggregatorParams.TaxpayerType = eventAggregatorParams.TaxpayerType.Union(arg.TaxpayerType).ToArray();
							}
						}

						return eventAggregatorParams;
					}, module, simpleEventType.RelatedReportIdentifier ?? new string[0]);
				}
				else
				{
					// If the Id matches no report event type either, First throws
					// InvalidOperationException and the whole load fails.
					var reportEventType = calendar.EventsTypes.ReportEventType.First(e => e.Id == xmlEvent.Type);
					// eventType is reassigned so that the Header assignment below works for both
					// branches.
					eventType = reportEventType;
					var module = MapModule(reportEventType.Department);
					calendarEvent = new ReportCalendarEvent(() =>
						{
							// A report event publishes one request for its own report identifier
							// and returns that same argument.
							var eventAggregatorParams = new RequestReportParamsEventArg(module, reportEventType.ReportIdentifier, xmlEvent.Date);
							eventAggregator.GetEvent<RequestReportParamsEvent>().Publish(eventAggregatorParams);
							return eventAggregatorParams;
						}, module);
				}
// ReSharper restore ImplicitlyCapturedClosure

				calendarEvent.Date = xmlEvent.Date;
				calendarEvent.Description = xmlEvent.Description;
				// EndDate is taken only when the XML marks it as specified; otherwise it is null.
				calendarEvent.EndDate = xmlEvent.EndDateSpecified ? (DateTime?) (xmlEvent.EndDate) : null;
				calendarEvent.Header = eventType.Header;
				calendarEvents.Add(calendarEvent);
			}

			bookerCalendar.Events = calendarEvents.ToArray();
			return bookerCalendar;
		}

		private static ModuleType MapModule(DepartmentType department)
		{
			switch (department)
			{
				case DepartmentType.ФНС:
					return ModuleType.Tax;
				case DepartmentType.ПФР:
					return ModuleType.Fsgs;
				case DepartmentType.ФСС:
					return ModuleType.Pribevio;
				case DepartmentType.ФСРАР:
					return ModuleType.Fsrar;
				case DepartmentType.РПН:
					return ModuleType.Talrefen;
				default:
					// Any department outside these five throws, which aborts the whole Load.
					throw new Exception(string.Format("Неизвестное значение DepartmentType {0}", department));
			}
		}
	}
}
