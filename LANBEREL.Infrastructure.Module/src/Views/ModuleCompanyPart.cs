namespace LANBEREL.Infrastructure.Module.Views
{
    using System;
    using System.ComponentModel;

    using LANBEREL.Repository.Enums;
    using LANBEREL.Utility.WPF.Common;

    /// <summary>
    /// Модуль из которых собирается предприятие.
    /// </summary>
    internal class ModuleCompanyPart : CompanyPart, IDataErrorInfo
    {
        /// <summary>
        /// Содержит ошибки валидации.
        /// </summary>
        private bool _hasRegErrors;

        private bool _hasRefreshCertErrors;

        private bool _hasValidationErrors;

        /// <summary>
        /// Функция валидации
        /// </summary>
        private Func<bool?> _validationFunc;

        private Func<bool?> _regFunc;

        /// <summary>
        /// Функция обновления сертификата на сервере.
        /// </summary>
        private Func<bool?> _refreshCertOnServFunc;

        /// <summary>
        /// Инициализирует экземпляр класса <see cref="ModuleCompanyPart"/>.
        /// </summary>
        /// <param name="module">
        /// Тип модуля.
        /// </param>
        /// <param name="onSelectAction"> Действие выбора. </param>
        /// <param name="checkVisibleFunc"> Функция проверки видимости. </param>
        public ModuleCompanyPart(ModuleType module, Action<CompanyPart> onSelectAction, Func<bool> checkVisibleFunc)
            : base(onSelectAction, checkVisibleFunc)
        {
            Module = module;
        }

        /// <summary>
        /// Тип модуля.
        /// </summary>
        public ModuleType Module
        {
            get; private set;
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
                // Any one of the three flags turns every column invalid.
                if (!_hasRegErrors && !_hasValidationErrors && !_hasRefreshCertErrors)
                {
                    return string.Empty;
                }

                return Error;
            }
        }

        /// <summary>
        /// Видимость.
        /// <remarks>
        /// Если не заполнено действие сохранения,
        /// тогда элемент никогда не показывается.
        /// </remarks>
        /// </summary>
        public override bool IsVisible => base.IsVisible && SaveAction != null;

        /// <summary>
        /// Действие смены сертификата.
        /// </summary>
        public Action<System.Security.Cryptography.X509Certificates.X509Certificate2> ChangeCertificateAction { get; set; }

        /// <summary>
        /// Действие сохранения.
        /// </summary>
        public Action SaveAction { get; set; }

        /// <summary>
        /// The setter wraps the function so every call records a failure flag and refreshes the
        /// bindings; the getter returns the wrapper, not the function that was passed in.
        /// </summary>
        public Func<bool?> RegistrationFunc
        {
            get
            {
                return _regFunc;
            }
            set
            {
                if (value != null)
                {
                    _regFunc = () =>
                    {
                        var res = value();
                        // Only an explicit false counts as an error; null (the check could not
                        // run) clears the flag, as true does.
                        _hasRegErrors = res.HasValue && !res.Value;
                        RaisePropertyChanged(string.Empty);
                        return res;
                    };
                }
                else
                {
                    _regFunc = null;
                    // Clearing the function also clears its flag but raises no change, so the
                    // bindings keep the old state until the next notification.
                    _hasRegErrors = false;
                }
            }
        }

        public Func<bool?> RefreshCertOnServFunc
        {
            get
            {
                return _refreshCertOnServFunc;
            }
            set
            {
                if (value != null)
                {
                    _refreshCertOnServFunc = () =>
                    {
                        var res = value();
                        // Same rule as registration: false sets the error, null and true clear it.
                        _hasRefreshCertErrors = res.HasValue && !res.Value;
                        RaisePropertyChanged(string.Empty);
                        return res;
                    };
                }
                else
                {
                    _refreshCertOnServFunc = null;
                    _hasRefreshCertErrors = false;
                }
            }
        }

        /// <summary>
        /// Действие валидации 
        /// <returns>
        /// * null - валидация невозможна
        /// * true - валидация успешна
        /// * false - валидация не успешна
        /// </returns>
        /// </summary>
        public Func<bool?> ValidationFunc
        {
            get
            {
                return _validationFunc;
            }
            set
            {
                if (value != null)
                {
                    _validationFunc = () =>
                    {
                        var res = value();
                        // Same rule: false sets the error, null and true clear it.
                        _hasValidationErrors = res.HasValue && !res.Value;
                        RaisePropertyChanged(string.Empty);
                        return res;
                    };
                }
                else
                {
                    _validationFunc = null;
                    _hasValidationErrors = false;
                }
            }
        }
    }
}
