/*
 * Wraps one document exchange record for display in a document list, adding a status, description
 * and form flag fixed at construction. Most properties read straight through to the wrapped record
 * on every access. Region and reporting-period names come from delegates passed in by the creator,
 * so each read runs its lookup again. Viewed writes through to the record and IsSelected is kept
 * locally; both raise change notifications for bindings.
 */
#region

using System;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions.StringExtensions;
using LANBEREL.Utility.WPF.Common;

#endregion

namespace LANBEREL.Pfr.Module.Views
{
	class DocumentAdapter : PropertyChangedObject, IDocumentAdapter
	{
		protected IDocumentExchange _exchange;
		/// <summary>
		/// Receives the first three characters of the department code and returns a region name; it
		/// is called on every read of RegionName.
		/// </summary>
		private readonly Func<string, string> _getRegionNameFunc;
		/// <summary>
		/// Called on every read of ReportingPeriodName; a null result gives a null name.
		/// </summary>
		private readonly Func<IReportingPeriod> _getPeriodFunc;
		private bool _isSelected;
		private bool _isDocumentHasTheForm;

		public DocumentAdapter(IDocumentExchange item, string description, StatementStatus status, 
				Func<string,string> getRegionNameFunc, Func<IReportingPeriod> getPeriodFunc, bool isDocumentHasTheForm)
		{
			Status = status;
			Description = description;
			_exchange = item;
			_getRegionNameFunc = getRegionNameFunc;
			_getPeriodFunc = getPeriodFunc;
			_isDocumentHasTheForm = isDocumentHasTheForm;
		}

		#region Implementation of IDocumentAdapter

		public StatementStatus Status { get; private set; }
		public DateTime CreationDate { get { return _exchange.CreateDateLocal; } }
		public string Description { get; private set; }
		public string RouteRegNumber { 
			get 
			{ 
				// Takes the first transaction's sender for incoming exchanges and its recipient
				// for outgoing ones. The result is null when there are no transactions and empty
				// for any other direction.
				switch (_exchange.Direction) {
					case Direction.Incoming:
						return _exchange.Transactions.FirstOrDefault()?.FromRegNumber;
					case Direction.Outgoing:
						return _exchange.Transactions.FirstOrDefault()?.ToRegNumber;
					default:
						return string.Empty;
				}
			}
		}

		public IDocumentExchange GetAdaptedItem()
		{
			return _exchange;
		}

		public bool Viewed
		{
			get { return _exchange.Viewed; }
			set
			{
				// Changes the wrapped record itself, so the caller of GetAdaptedItem sees the new
				// value.
				_exchange.Viewed = value;
				RaisePropertyChanged(() => Viewed);
			}
		}

		public string RegionName
		{
			get
			{
				if (_exchange.ForDepartmentCode.IsNullEmptyOrWhiteSpace()) {
					return string.Empty;
				}

				// The first three characters form the lookup key, e.g. "042001" gives "042". A
				// code shorter than three characters that passes the check above makes Substring
				// throw.
				return _getRegionNameFunc(_exchange.ForDepartmentCode.Substring(0, 3));
			}
		}

		public string DepartmentCode
		{
			get { return _exchange.ForDepartmentCode; }
		}

		public int? ReportingYear
		{
			get
			{
				// NPF exchanges report no year; the summary report in the filter view model
				// applies the same rule.
				if (_exchange.Type == ExchangeType.NPF) {
					return null;
				}

				return _exchange.Year;
			}
		}

		public string ReportingPeriodName
		{
			get
			{
				var period = _getPeriodFunc();

				return period?.Description;
			}
		}

		public bool IsSelected
		{
			get { return _isSelected; }
			set
			{
				_isSelected = value;
				RaisePropertyChanged(() => IsSelected);
			}
		}

		public string UserLogin
		{
			get
			{
				return _exchange.UserLogin;
			}
		}

		public string FileName
		{
			get
			{
				return _exchange.MainDocument?.FileName;
			}
		}

		public bool IsDocumentHasTheForm
		{
			get
			{
				return _isDocumentHasTheForm;
			}
		}
		#endregion
	}
}
