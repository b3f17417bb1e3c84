/*
 * Base class for calendar entries. Date, optional end date, description, header and module are
 * stored directly. The taxpayer type, tax regime, other taxes and NDS lists instead come from a
 * parameters object that is fetched lazily. The supplied function is first called when any of
 * those lists is read. Its result is cached in _parameters, which subclasses also read.
 */
using System;
using System.Collections.Generic;

using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities.Calendar
{
	public abstract class CalendarEvent
	{
		private readonly Func<RequestReportParamsEventArg> _requestParametersFunc;

		protected RequestReportParamsEventArg _parameters;

		public CalendarEvent(Func<RequestReportParamsEventArg> requestParametersFunc, ModuleType module)
		{
			_requestParametersFunc = requestParametersFunc;
			this.Module = module;
		}

		public DateTime Date { get; set; }

		public DateTime? EndDate { get; set; }

		public string Description { get; set; }

		public IEnumerable<TaxpayerTypeEnum> TaxpayerType { get { FillParametersifNeed(); return _parameters.TaxpayerType; } }

		public IEnumerable<TaxationSystemEnum> TaxationSystem { get { FillParametersifNeed(); return _parameters.TaxationSystem; } }

		public IEnumerable<OtherTaxesEnum> OtherTaxes { get { FillParametersifNeed(); return _parameters.OtherTaxes; } }

		public IEnumerable<NDSEnum> NDS { get { FillParametersifNeed(); return _parameters.NDS; } }

		public string Header { get; set; }

		public ModuleType Module { get; private set; }

		#region Реализация

		protected void FillParametersifNeed()
		{
			// Only a null cache triggers the call, so the function normally runs once per event. A
			// null result is not kept, and the next read calls the function again.
			if (_parameters == null)
				_parameters = _requestParametersFunc();
		}

		#endregion
	}
}
