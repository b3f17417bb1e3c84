/*
 * Wraps data entities in objects that a WPF view binds to and can serialize. The connection
 * adapter turns a connection into a single display string. The disability-sheet adapter adds
 * checked and selected flags that raise change notifications. It also exposes the sheet's fields
 * as ready-formatted strings for the view and for export.
 */
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;

using LANBEREL.Utility.WPF.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Reflection;


namespace LANBEREL.Pribevio.Module.Views
{
    public class ConnectionAdapter
    {
        private readonly IConnection _connection;

        public ConnectionAdapter(IConnection connection)
        {
            _connection = connection;
        }

        public override string ToString()
        {
            // Shows the registration number and the company title joined by " - ", so a connection
            // of "123" whose company title is "Acme" displays as "123 - Acme".
            return string.Format("{0} - {1}", _connection.RegNumber, _connection.Company.TitleWithComment);
        }

        public IConnection AdaptedItem { get { return _connection; } }
    }

    public class DisabiltySheetAdapter : PropertyChangedObject
    {
        private bool _isSelected;
        private bool _isChecked;

        public DisabiltySheetAdapter(IDisabiltySheet disabiltySheet)
        {
            AdaptedItem = disabiltySheet;
        }

        #region SingleProperties

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);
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

        #region for serialization

        public string Company { get { return AdaptedItem.Connection.Company.TitleWithComment; } }
        public string FIO { get { return string.Format("{0} {1} {2}", AdaptedItem.WorkerName.Фамилия, AdaptedItem.WorkerName.Имя, AdaptedItem.WorkerName.Отчество); }}
        /// <summary>
        /// Splits an 11-digit value as 3-3-3 and then 2, so "12345678901" becomes "123-456-789 01".
        /// A value shorter than 11 characters makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        public string SNILS { get { var snils = AdaptedItem.WorkerSnils; return string.Format("{0}-{1}-{2} {3}", snils.Substring(0, 3), snils.Substring(3, 3), snils.Substring(6, 3), snils.Substring(9, 2)); } }
        public string Number { get { return AdaptedItem.Number; } }
        public string IssueDate { get { return AdaptedItem.IssueDate?.ToShortDateString(); } }
        /// <summary>
        /// A missing start or end date leaves its side blank, so with both missing the result is
        /// just "-".
        /// </summary>
        public string Period { get { return string.Format("{0}-{1}", AdaptedItem.StartDate?.ToShortDateString(), AdaptedItem.EndDate?.ToShortDateString()); } }

        public string DayNumber
        {
            get
            {
                // Counts days inclusively, so equal start and end gives 1. Differing times of day
                // can make TotalDays fractional. The result is "-" unless both dates are present.
                return AdaptedItem.EndDate.HasValue && AdaptedItem.StartDate.HasValue 
                    ? ((AdaptedItem.EndDate.Value - AdaptedItem.StartDate.Value).TotalDays + 1).ToString() 
                    : "-";
            }
        }
        
        public string State
        {
            get
            {
                // Falls back to an empty string when the state value yields no string.
                return StringValueAttribute.GetStringValueFrom(AdaptedItem.State) ?? string.Empty;
            }
        }

        #endregion

        public IDisabiltySheet AdaptedItem { get; }

        #endregion
    }
}
