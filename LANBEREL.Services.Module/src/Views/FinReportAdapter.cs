/*
 * Wraps a financial statement as a bindable row. The constructor copies the statement's format,
 * year and creation date into properties that raise change notifications, and GetAdaptedItem
 * writes any edits back into the wrapped statement before returning it.
 */
using System;
using LANBEREL.Services.DAL.Enums;
using LANBEREL.Services.DAL.FinancialReporting.Entities;
using LANBEREL.Services.Module.Enums;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Services.Module.Views
{
	public class FinReportAdapter : PropertyChangedObject, IFinReportAdapter
	{
		private IFinancialStatement _adaptedItem;
		private ReportStatus _status;
		private ReportFormatType _formatType;
		private int _year;
		private DateTime _creationDate;

		public FinReportAdapter(IFinancialStatement adaptedItem, ReportStatus status)
		{
			// A null statement is accepted; the properties then keep their defaults (year 0,
			// DateTime.MinValue, the enum's default format) and only Status is set.
			if (adaptedItem != null)
			{
				_adaptedItem = adaptedItem;
				FormatType = _adaptedItem.FormatType;
				Year = _adaptedItem.Year;
				CreationDate = _adaptedItem.CreationDate;
			}
			Status = status;
		}

		public DateTime CreationDate
		{
			get
			{
				return _creationDate;
			}
			set
			{
				_creationDate = value;
				RaisePropertyChanged(() => CreationDate);
			}
		}

		public ReportFormatType FormatType
		{
			get
			{
				return _formatType;
			}
			set
			{
				_formatType = value;
				RaisePropertyChanged(() => FormatType);
			}
		}

		public int Year
		{
			get
			{
				return _year;
			}
			set
			{
				_year = value;
				RaisePropertyChanged(() => Year);
			}
		}

		public ReportStatus Status
		{
			get
			{
				return _status;
			}
			set
			{
				_status = value;
				RaisePropertyChanged(() => Status);
			}
		}

		public IFinancialStatement GetAdaptedItem()
		{
			// Edits stay in the adapter until this call; with no wrapped statement it returns null
			// and nothing is written back.
			if (_adaptedItem == null)
				return null;

			_adaptedItem.CreationDate = CreationDate;
			_adaptedItem.FormatType = FormatType;
			_adaptedItem.Year = Year;
			return _adaptedItem;
		}
	}
}
