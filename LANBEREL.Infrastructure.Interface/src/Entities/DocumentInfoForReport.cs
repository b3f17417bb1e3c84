using System;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Данные документа для печати отчета
    /// </summary>
    public class DocumentInfoForReport
    {
        /// <summary>
        /// Имя организации
        /// </summary>
        public string CompanyName { get; }

        /// <summary>
        /// Модуль (ПФР, ФСС и т.п.)
        /// </summary>
        public ModuleType Module { get; }

        /// <summary>
        /// Имя файла
        /// </summary>
        public string FileName { get; }

        /// <summary>
        /// Описание
        /// </summary>
        public string Description { get; }

        /// <summary>
        /// Код подразделения
        /// </summary>
        public string DepartmentCode { get; }

        /// <summary>
        /// Дата создания
        /// </summary>
        public DateTime CreationDate { get; }

        /// <summary>
        /// Статус документа
        /// </summary>
        public StatementStatus Status { get; }

        /// <summary>
        /// Номер корректировки
        /// </summary>
        public int? CorrectNumber { get; }

        /// <summary>
        /// Год
        /// </summary>
        public int? Year { get; }

        /// <summary>
        /// Имя периода
        /// </summary>
        public string PeriodName { get; }

        /// <summary>
        /// Parameter order differs from property order: correctionNumber is last and fills
        /// CorrectNumber.
        /// </summary>
        public DocumentInfoForReport(
            ModuleType moduleType,
            DateTime creationDate,
            string companyName,
            string fileName,
            string description,
            string periodName,
            int? year,
            string departmentCode,
            StatementStatus status,
            int? correctionNumber)
        {
            Module = moduleType;
            CreationDate = creationDate;
            CompanyName = companyName;
            FileName = fileName;
            Description = description;
            PeriodName = periodName;
            Year = year;
            DepartmentCode = departmentCode;
            Status = status;
            CorrectNumber = correctionNumber;
        }
    }
}
