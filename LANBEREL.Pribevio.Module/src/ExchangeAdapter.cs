/*
 * Wraps one document exchange as a list row, with a status and description fixed when the adapter
 * is built. Most properties read through to the wrapped exchange on every get, so they reflect its
 * current values. Viewed writes back to the exchange and raises a change notification. IsSelected
 * lives only in the adapter.
 */
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.WPF.Common;
using System;
using System.Linq;
using System.Reflection;
using System.Linq.Expressions;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Pribevio.Module.Views;

namespace LANBEREL.Pribevio.Module
{
	internal class ExchangeAdapter : PropertyChangedObject, IExchangeAdapter
	{
		/// <summary>
		/// Status and description are stored as given and never recomputed from the item, so later
		/// changes to the exchange do not alter them.
		/// </summary>
		public ExchangeAdapter(IDocumentExchange item, string description, StatementStatus status)
		{
			Status = status;
			Description = description;
			AdaptedExchange = item;
		}


	    public StatementStatus Status { get; private set; }

		public string RouteRegNumber
		{
			get
			{
				// FirstOrDefault returns null when there are no transactions, and the row
				// then shows no number.
				return AdaptedExchange.Transactions.FirstOrDefault()?.FromRegNumber;
			}
		}

		public DateTime CreationDate
		{
			get
			{
				return AdaptedExchange.CreateDate;
			}
		}

		public string Description
		{
			get;
            private set;
		}

		public IDocumentExchange AdaptedExchange
		{
			get; private set;
		}

		public bool Viewed
		{
			get { return AdaptedExchange.Viewed; }
			set
			{
				// The flag is set on the wrapped exchange object itself, so anything else holding
				// that object sees the change.
				AdaptedExchange.Viewed = value;
				RaisePropertyChanged(() => Viewed);
			}
		}

		public string DepartmentCode
		{
			get
			{
				// Fixed text, the same for every row whatever the exchange holds.
				return "Шлюз ФСС";
			}
		}

        public string RegionName
        {
            get
            {
                return "Все регионы";
            }
        }

        public int? ReportingYear
		{
			get
			{
				return AdaptedExchange.Year;
			}
		}

		public string ReportingPeriodName
		{
			get 
			{
                // A missing quarter gives null. Otherwise the quarter's ToStringValue text is
                // returned.
                if (!AdaptedExchange.Quart.HasValue)
                    return null;

                return AdaptedExchange.Quart.Value.ToStringValue();
			}
		}

        private bool _isSelected;

        /// <summary>
        /// Selection is kept in the adapter only and is never written to the exchange.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

	    /// <summary>
	    /// UserLogin and FileName yield null when the exchange has no transactions.
	    /// </summary>
	    public string UserLogin => AdaptedExchange.Transactions.FirstOrDefault()?.MainDocument?.UserLogin;

	    /// <summary>
	    /// Takes the first transaction's main document, and yields null when that document is
	    /// missing too.
	    /// </summary>
	    public string FileName => AdaptedExchange.Transactions.FirstOrDefault()?.MainDocument?.FileName;
	}
}
