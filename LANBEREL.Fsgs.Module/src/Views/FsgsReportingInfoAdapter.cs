using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Utility.WPF.Common;
using LANBEREL.Utility.Extensions;
using System;
using System.Windows;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Обертка-адаптер для записи о файле отчетности (<see cref="IReportingInformation"/>).
    /// Позволяет задать внутреннее состояние (<see cref="IsSelected"/>) для записи и выполнять ряд операторций над записью
    /// </summary>
    class FsgsReportingInfoAdapter : PropertyChangedObject, IFsgsReportingInfoAdapter
    {
        /// <summary>
        /// The wrapped record is shared, not copied: setting Viewed writes straight through to it,
        /// while the selection flag lives only here.
        /// </summary>
        private readonly IReportingInformation _reportInfo;
        private readonly string _regionName;
        private bool _isSelected;

        /// <summary>
        /// Neither argument is checked; a null reportInfo fails only on the first property read.
        /// </summary>
        public FsgsReportingInfoAdapter(IReportingInformation reportInfo, string regionName)
        {
            _reportInfo = reportInfo;
            _regionName = regionName;
        }

        public IReportingInformation AdaptedItem
        {
            get { return _reportInfo; }
        }

        #region Implementation of IReportingInformation
        /// <summary>
        /// Описание
        /// </summary>
        public string Description
        {
            get { 
                // Theme is appended only when it is non-empty, e.g. "Balance" and "Q1" give
                // "Balance: Q1", but an empty theme gives just "Balance".
                return _reportInfo.Theme.IsNullEmpty() ? _reportInfo.Description : _reportInfo.Description + ": " + _reportInfo.Theme; 
            }
        }

        /// <summary>
        /// Если true, то документ просмотрен
        /// </summary>
        public bool Viewed
        {
            get { return _reportInfo.Viewed; }
            set {
                // The wrapped record is updated before the change notification, so bound views
                // read the new value.
                _reportInfo.Viewed = value;
                RaisePropertyChanged(() => Viewed);
            }
        }

        /// <summary>
        /// Дата добавления
        /// </summary>
        public DateTime CreationDate
        {
            get { return _reportInfo.CreationDate; }
        }

        /// <summary>
        /// Статус документа
        /// </summary>
        public StatementStatus Status
        {
            get { return _reportInfo.Status; }
        }

        /// <summary>
        /// Код подразделения
        /// </summary>
        public string DepartmentCode
        {
            get { return _reportInfo.DepartmentCode; }
        }

        /// <summary>
        /// Имя подразделения
        /// </summary>
        public string RegionName
        {
            get { return _regionName; }
        }

        /// <summary>
        /// Отчетный год
        /// </summary>
        public int? ReportingYear
        {
            // A stored year of 0 counts as not set and is returned as null, so the grid shows a
            // blank cell instead of "0".
            get { return _reportInfo.ReportingYear == 0 ? null : _reportInfo.ReportingYear; }
        }

        /// <summary>
        /// Имя отчетного периода
        /// </summary>
        public string ReportingPeriodName
        {
            // A record without a period gives a null name instead of throwing.
            get { return _reportInfo.ReportingPeriod == null ? null : _reportInfo.ReportingPeriod.Description; }
        }

        /// <summary>
        /// Выделен ли файл
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set {
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        /// <summary>
        /// Регистрационный номер маршрута
        /// </summary>
        public string RouteRegNumber { get { return AdaptedItem.RouteRegNumber;} }

        public string UserLogin { get { return AdaptedItem.UserLogin; } }

        public bool IsDocumentHasTheForm
        {
            get { return _reportInfo.IsDocumentHasTheForm; }
        }

        #endregion

        public string FileName { get { return AdaptedItem.FileName; } }
    }
}
