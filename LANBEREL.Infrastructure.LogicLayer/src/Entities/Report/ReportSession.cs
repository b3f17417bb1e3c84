/*
 * Flattens a session into a report row and turns its module and session type enums into their
 * string values.
 */
using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Infrastructure.LogicLayer.Entities.Report
{
	/// <summary>
	/// Строка отчета по сессиям
	/// </summary>
	public class ReportSession
	{
		public int OrderNumber { get; set; }
		public string Module { get; }
		public DateTime StartDate { get; }
		public DateTime EndDate { get; }
		public string SessionType { get; }
		public string LogMessage { get; }
		public string UserLogin { get; }

		public ReportSession(ISession session)
		{
			// A null string value becomes empty text; OrderNumber stays at zero until the caller
			// sets it.
			Module = session.ModuleType.ToStringValue() ?? "";
			StartDate = session.StartDate;
			EndDate = session.EndDate;
			SessionType = session.SessionType.ToStringValue() ?? "";
			LogMessage = session.LogMessage;
			UserLogin = session.UserLogin;
		}
	}
}
