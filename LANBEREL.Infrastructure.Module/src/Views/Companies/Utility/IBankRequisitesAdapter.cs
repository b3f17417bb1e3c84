using System;
using System.ComponentModel;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Validators;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views.Companies.Utility
{
    /// <summary>
    /// адаптер для валидации банковских реквизитов
    /// </summary>
    public interface IBankRequisitesAdapter : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Устанавливает или возвращает наименование банка
        /// </summary>
        string BankName { get; set; }

        /// <summary>
        /// Устанавливает или возвращает БИК
        /// </summary>
        [BIKValidatorAttribute]
        string BIK { get; set; }

        /// <summary>
        /// Устанавливает или возвращает Расчетный банковский счет
        /// </summary>
        [AccountValidator]
        string Account { get; set; }

        /// <summary>
        /// Устанавливает или возвращает Корреспондентский банковский счет
        /// </summary>
        [AccountValidator]
        string KorrAccount { get; set; }

        /// <summary>
        /// Устанавливает или возвращает основное ли это назначение счёта.
        /// </summary>
        bool IsMain { get; set; }

        /// <summary>
        /// Set at creation and read-only; it tells apart entries that have the same bank details,
        /// for example when more than one account uses the same BIK.
        /// </summary>
        Guid Identifier { get; }

        /// <summary>
        /// Проверяет правильность ввода полей в текущем объекте валидации.
        /// </summary>
        /// <returns>Результат валидации полай.</returns>
        Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResults Validate();

        /// <summary>
        /// Возвращает информацию об ошибках при валидации.
        /// </summary>
        IViewModelErrorsInfo Errorinfo { get; }

        /// <summary>
        /// Отправляет сообщение об изменении пропертей.
        /// </summary>
        void RaiseChanged();
    }
}
