using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Информация о документе
    /// </summary>
    public interface IDocumentInfo
    {
        #region Public properties

        /// <summary>
        /// Открывать документ
        /// </summary>
        OpenDocumentInfoDelegate Open { get; }

        /// <summary>
        /// Перейти к документу
        /// </summary>
        Action NavigateToDocument { get; }

        /// <summary>
        /// Идентификатор документа
        /// </summary>
        string DocumentIdentifier { get; }

        /// <summary>
        /// Модуль - из которого пришел документ
        /// </summary>
        ModuleType ModuleType { get; }

        /// <summary>
        /// Статус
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
        /// Организация, к документу которой относится
        /// </summary>
        ICompany RelatedCompany { get; }

        /// <summary>
        /// Дата отправки
        /// </summary>
        DateTime SendDate { get; }

        /// <summary>
        /// Просмотрен
        /// </summary>
        bool Viewed { get; }

        /// <summary>
        /// Тип документа
        /// </summary>
        string DocumentType { get; }

        /// <summary>
        /// Идентификатор основного документа, к которому относится
        /// </summary>
        string TopDocumentIdentifier { get; }

        /// <summary>
        /// Отчетный период
        /// </summary>
        IReportingPeriod Period { get; }

        #endregion
    }
}
