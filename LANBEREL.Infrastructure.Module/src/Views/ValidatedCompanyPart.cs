namespace LANBEREL.Infrastructure.Module.Views
{
    using System;
    using System.ComponentModel;


    /// <summary>
    /// Элемент с проверкой на валидность.
    /// </summary>
    internal class ValidatedCompanyPart : CompanyPart, IDataErrorInfo
    {
        /// <summary>
        /// Содержит ошибки валидации.
        /// </summary>
        private bool _hasValidationErrors;

        /// <summary>
        /// Инициализирует экземпляр класса <see cref="ValidatedCompanyPart"/>.
        /// </summary>
        /// <param name="onSelectAction"> Действие выбора. </param>
        /// <param name="checkVisibleFunc"> Функция проверки видимости. </param>
        public ValidatedCompanyPart(Action<CompanyPart> onSelectAction, Func<bool> checkVisibleFunc)
            : base(onSelectAction, checkVisibleFunc)
        {
        }

        /// <summary>
        /// An empty property name tells WPF that all properties changed, so the bindings query the
        /// indexer again and show or clear the error.
        /// </summary>
        public void SetValidationErrors(bool value)
        {
            _hasValidationErrors = value;
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Возвращает ошибки.
        /// </summary>
        /// <returns> Ошибки. </returns>
        public string Error => "Найдены ошибки";

        /// <summary>
        /// Проверяет указанное свойство на валидность.
        /// </summary>
        /// <param name="columnName">
        /// Имя свойства.
        /// </param>
        /// <returns>
        /// Ошибка валидации указанного свойства.
        /// </returns>
        public string this[string columnName]
        {
            get
            {
                // The same error text is returned for every column, so each bound property shows
                // the error.
                if (!_hasValidationErrors)
                {
                    return string.Empty;
                }

                return Error;
            }
        }
    }
}
