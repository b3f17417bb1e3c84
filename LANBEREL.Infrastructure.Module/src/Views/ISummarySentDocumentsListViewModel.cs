using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Сводная ведомость отправленных документов организации за период.
    /// </summary>
    public interface ISummarySentDocumentsListViewModel : IWithCommandsViewModel, INotifyPropertyChanged, IRegionMemberLifetime, INavigationAware
    {
        /// <summary>
        /// Возвращает список организаций
        /// </summary>
        IEnumerable<ICompany> Companies { get; }

        /// <summary>
        /// Получает или устанавливает организацию, чьи документы входят в ведомость
        /// </summary>
        ICompany SelectedCompany { get; set; }

        /// <summary>
        /// Получает или устанавливает дату, начиная с которой документы входят в ведомость
        /// </summary>
        DateTime? FromDate { get; set; }

        /// <summary>
        /// Получает или устанавливает дату, по которую документы входят в ведомость
        /// </summary>
        DateTime? ToDate { get; set; }

        /// <summary>
        /// Возвращает список форматов ведомости
        /// </summary>
        IEnumerable<ReportFormat> ReportFormatCollection { get; }

        /// <summary>
        /// Получает или устанавливает формат ведомости
        /// </summary>
        ReportFormat? SelectedFormat { get; set; }
    }
}
