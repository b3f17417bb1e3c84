using System;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Pfr.DAL.Entities;


namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Интерфейс адаптера доступа к данным документа
    /// </summary>
    public interface IDocumentAdapter
    {
        /// <summary>
        /// Статус документа
        /// </summary>
        StatementStatus Status { get; }

        /// <summary>
        /// Дата создания
        /// </summary>
        DateTime CreationDate { get; }

        /// <summary>
        /// Описание
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Просмотрен ли документ
        /// </summary>
        bool Viewed { get; set; }

        /// <summary>
        /// Ссылка на обменный документ, для работы с данными обменного документооборота (получение данных)
        /// </summary>
        /// <returns></returns>
        IDocumentExchange GetAdaptedItem();

        /// <summary>
        /// Регистрационный номер маршрута доставки
        /// </summary>
        string RouteRegNumber { get; }
        /// <summary>
        /// Код подразделения 
        /// </summary>
        string DepartmentCode { get; }
        /// <summary>
        /// Имя региона ПФРФ
        /// </summary>
        string RegionName { get; }
        /// <summary>
        /// Отчетный год
        /// </summary>
        int? ReportingYear { get; }
        /// <summary>
        /// Имя отчетного периода
        /// </summary>
        string ReportingPeriodName { get; }
/// <summary>
        /// Выделен ли элемт в списке
        /// </summary>
        bool IsSelected { get; set; }
        /// <summary>
        /// Логин пользователя
        /// </summary>
        string UserLogin { get; }
        /// <summary>
        /// Документ представлен обменным документом
        /// </summary>

        bool IsDocumentHasTheForm { get; }
       
    /// <summary>
    /// Имя файла 
    /// </summary>
        string FileName { get; }
    }
}
