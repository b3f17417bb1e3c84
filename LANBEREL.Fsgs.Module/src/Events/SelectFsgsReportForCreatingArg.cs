/*
 * Holds the report type and period code chosen for creating a report; the constructor fixes both
 * and they are only readable afterwards.
 */
using System;
namespace LANBEREL.Fsgs.Module.Events
{
	internal class SelectFsgsReportForCreatingArg : EventArgs
	{
		public SelectFsgsReportForCreatingArg(string type, string period)
		{
			this._type = type;
			this._period = period;
		}

		protected string _type;
		public string Type
		{
			get { return this._type; }
		}

		protected string _period;
		public string PeriodCode
		{
			get { return this._period; }
		}
	}
}
