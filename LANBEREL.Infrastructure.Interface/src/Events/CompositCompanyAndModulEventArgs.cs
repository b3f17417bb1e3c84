using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргументы события о добавлении или редактированиии компании и модуля
    /// </summary>
    public class CompositCompanyAndModulEventArgs : EventArgs
    {
        /// <summary>
        /// Taxpayer type of the company being added or edited.
        /// </summary>
        public TaxpayerTypeEnum TaxpayerType { get; set; }

        /// <summary>
        /// Company being added or edited; the flags below say how the change came about.
        /// </summary>
        public ICompany Company { get; set; }

        /// <summary>
        /// Признак добавлении компании в результате импорта
        /// </summary>
        public bool IsImport { get; set; }

        /// <summary>
        /// Признак добавления компании в результате синхронизации
        /// </summary>
        public bool IsSynchronization { get; set; }

        /// <summary>
        /// Редактирование после само регистрации
        /// </summary>
        public bool IsSelfRegistration { get; set; }

        /// <summary>
        /// Признак наличия представителя при добавлении
        /// </summary>
        public RepresentativeModeEnum RepresentativeMode { get; set; }

        /// <summary>
        /// Дополнительная информации о представленной компании
        /// </summary>
        public CompanyData CompanyData { get; set; }

        /// <summary>
        /// Action close dialog modules window
        /// </summary>
        public Action CloseCallback { get; set; }
    }
}
