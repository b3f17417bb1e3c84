/*
 * Wraps an ENVD applicability result as a read-only view model for a table, forwarding each
 * property of the wrapped object as it stands when it is read. Plain values (company, year,
 * activity type and overall verdict) are passed straight through. Each indicator is wrapped in one
 * of the two nested adapters: ЧислоПоказательЕНВД for numeric indicators and
 * ВысказываниеПоказательЕНВД for true/false ones. Nothing is cached or copied, so the table always
 * shows the wrapped result's current values, and the adapters raise no change notifications of
 * their own.
 */
namespace FinancialAnalysis.Module.Views
{
    using System.ComponentModel;
    using FinancialAnalysis.LogicLayer.ENVD;
    using FinancialAnalysis.LogicLayer.TaxAnalysis;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Utility.MVVM;
    /// <summary>Адаптер к отчету для вывода данных в таблице</summary>
    public class ApplyingENVDReportTableAdapter : BaseViewModel, ИВозможностьПримененияЕНВД
    {
        /// <summary>
        /// Wrapped result that every getter reads through. It must not be null, because the
        /// constructor does not check it and each getter dereferences it.
        /// </summary>
        private ИВозможностьПримененияЕНВД _item;

        /// <summary>Конструктор</summary>
        /// <param name="item">Базовый объект</param>
        public ApplyingENVDReportTableAdapter(ИВозможностьПримененияЕНВД item)
        {
            _item = item;
        }

        /// <summary>Базовый отчет</summary>
        [Bindable(false)]
        public ИВозможностьПримененияЕНВД Item
        {
            // Marked with BindableAttribute(false), so binding tools that honour that attribute
            // treat the raw wrapped object as not meant for display.
            get
            {
                return _item;
            }
        }

        /// <inheritdoc/>
        public ICompany Компания
        {
            get
            {
                return _item.Компания;
            }
        }

        /// <inheritdoc/>
        public int Год
        {
            get
            {
                return _item.Год;
            }
        }

        /// <inheritdoc/>
        public byte ВидДеятельности
        {
            get
            {
                return _item.ВидДеятельности;
            }
        }

        /// <inheritdoc/>
        public ИЧислоПоказатель ПоСреднейЧислиностиРаботников
        {
            get
            {
                // A null indicator stays null, so the table gets an empty cell rather than a
                // wrapper around nothing.
                if(_item.ПоСреднейЧислиностиРаботников == null)
                {
                    return null;
                }

                // A new wrapper is built on every read, so two reads return two distinct instances
                // over the same indicator.
                return new ЧислоПоказательЕНВД(_item.ПоСреднейЧислиностиРаботников);
            }
        }

        /// <inheritdoc/>
        public ИВысказываниеПоказатель ПоКрупнейшимНалогоплательщикам
        {
            get
            {
                // Uses the same null pass-through and per-read wrapping as the numeric indicator,
                // here with the true/false wrapper. The next three properties follow the same
                // pattern.
                if(_item.ПоКрупнейшимНалогоплательщикам == null)
                {
                    return null;
                }

                return new ВысказываниеПоказательЕНВД(_item.ПоКрупнейшимНалогоплательщикам);
            }
        }

        /// <inheritdoc/>
        public ИВысказываниеПоказатель ПоДолеУчастияДругихОрганизаций
        {
            get
            {
                if(_item.ПоДолеУчастияДругихОрганизаций == null)
                {
                    return null;
                }

                return new ВысказываниеПоказательЕНВД(_item.ПоДолеУчастияДругихОрганизаций);
            }
        }

        /// <inheritdoc/>
        public ИВысказываниеПоказатель ПоПредоставлениюАрендыАЗС
        {
            get
            {
                if(_item.ПоПредоставлениюАрендыАЗС == null)
                {
                    return null;
                }

                return new ВысказываниеПоказательЕНВД(_item.ПоПредоставлениюАрендыАЗС);
            }
        }

        /// <inheritdoc/>
        public ИВысказываниеПоказатель ПоСовместнойДеятельности
        {
            get
            {
                if(_item.ПоСовместнойДеятельности == null)
                {
                    return null;
                }

                return new ВысказываниеПоказательЕНВД(_item.ПоСовместнойДеятельности);
            }
        }

        /// <inheritdoc/>
        public bool ВозможностьПрименения
        {
            // The overall verdict comes straight from the wrapped result, and the adapter does not
            // recompute it from the indicators.
            get
            {
                return _item.ВозможностьПрименения;
            }
        }

        // <summary>Расчетный показатель ЕНВД</summary>
        public class ЧислоПоказательЕНВД : BaseViewModel, ИЧислоПоказатель
        {
            /// <summary>
            /// Numeric indicator being forwarded. It must be non-null, because each getter
            /// dereferences it; the outer adapter only constructs this wrapper after its own null
            /// check.
            /// </summary>
            private ИЧислоПоказатель _item;

            /// <summary>Конструктор</summary>
            /// <param name="item">Базовый объект</param>
            public ЧислоПоказательЕНВД(ИЧислоПоказатель item)
            {
                _item = item;
            }

            /// <summary>Базовый объект</summary>
            [Bindable(false)]
            public ИЧислоПоказатель Item
            {
                get
                {
                    return _item;
                }
            }

            /// <inheritdoc/>
            public double Факт
            {
                get
                {
                    // The measured value, the allowed limit and the match flag are passed through
                    // unchanged, and no comparison is redone here.
                    return _item.Факт;
                }
            }

            /// <inheritdoc/>
            public double ДопустимоеЗначение
            {
                get
                {
                    return _item.ДопустимоеЗначение;
                }
            }

            /// <inheritdoc/>
            public bool Соответствие
            {
                get
                {
                    return _item.Соответствие;
                }
            }
        }

        /// <summary>Показатель ЕНВД</summary>
        public class ВысказываниеПоказательЕНВД : BaseViewModel, ИВысказываниеПоказатель
        {
            /// <summary>
            /// True/false indicator being forwarded. Fact, allowed value and match flag are all
            /// booleans read from it with no recomputation, and it must be non-null for the same
            /// reason as the numeric wrapper.
            /// </summary>
            private ИВысказываниеПоказатель _item;

            /// <summary>Конструктор</summary>
            /// <param name="item">Базовый объект</param>
            public ВысказываниеПоказательЕНВД(ИВысказываниеПоказатель item)
            {
                _item = item;
            }

            /// <summary>Базовый объект</summary>
            [Bindable(false)]
            public ИВысказываниеПоказатель Item
            {
                get
                {
                    return _item;
                }
            }

            /// <inheritdoc/>
            public bool Факт
            {
                get
                {
                    return _item.Факт;
                }
            }

            /// <inheritdoc/>
            public bool ДопустимоеЗначение
            {
                get
                {
                    return _item.ДопустимоеЗначение;
                }
            }

            /// <inheritdoc/>
            public bool Соответствие
            {
                get
                {
                    return _item.Соответствие;
                }
            }
        }
    }
}
