namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{
    using System;
    using System.Globalization;
    using System.Xml.Serialization;

    using Draveno.Cyrovel.Velbevo.DalmeVia;

    using DefaultValueAttribute = System.ComponentModel.DefaultValueAttribute;

    /// <summary>Контроль в шаблоне</summary>
    public class WsrtControl
    {
        /// <summary>Создает экземпляр класса Draveno.Cyrovel.Velbevo.Reports.Templates.WsrtControl</summary>
        public WsrtControl()    {
            // Defaults match the serializer's DefaultValue attributes so omitted attributes read
            // back the same values.
            this.Precision = "2";
            this.IsMandatory = true;
            this._initControlExpressionSyncObject = new object();
        }

        private readonly object _initControlExpressionSyncObject;
        // ReSharper disable InconsistentNaming
        private volatile ExpressionStateless _controlExpression;
        // ReSharper restore InconsistentNaming

        /// <summary>Получает или задает шаблон ЦГ, которому принадлежит контроль</summary>
        /// <value>Шаблон ЦГ</value>
        [XmlIgnore]
        public WsrtTemplate OwnerTemplate { get; set; }

        /// <summary>Получает или задает ID контроля</summary>
        /// <value>ID контроля</value>
        [XmlAttribute("id")]
        public int Id { get; set; }

        /// <summary>Получает или задает имя контроля</summary>
        /// <value>Имя контроля</value>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>Получает или задает условия в контроле</summary>
        /// <value>Условия в контроле</value>
        [XmlAttribute("condition")]
        public string ConditionClause { get; set; }

        /// <summary>Получает или задает правило контроля</summary>
        /// <value>Правило контроля</value>
        [XmlAttribute("rule")]
        public string RuleClause { get; set; }

        /// <summary>Получает или задает условие в контроле - период действия контроля</summary>
        /// <value>Условие в контроле - период действия контроля</value>
        [XmlAttribute("periodClause")]
        public string PeriodClause { get; set; }

        /// <summary>Получает или задает точность округления</summary>
        /// <value>Точность округления</value>
        [XmlAttribute("precision"), DefaultValue("2")]
        public string Precision { get; set; }

        /// <summary>Получает числовое значение точности округления - Precision</summary>
        /// <value>Числовое значение точности округления</value>
        [XmlIgnore]
        public int? PrecisionValue
        {
            get
            {
                int result;
                // A non-numeric precision gives null rather than throwing.
                if (!string.IsNullOrEmpty(this.Precision) && int.TryParse(this.Precision, out result))
                {
                    return result;
                }

                return null;
            }
        }

        /// <summary>Получает или задает допустимую величину рассогласования</summary>
        /// <value>Допустимая величина рассогласования</value>
        [XmlAttribute("fault"), DefaultValue("0")]
        public string Fault { get; set; }

        /// <summary>Получает числовое значение допустимой величины рассогласования - Fault</summary>
        /// <value>Числовое значение допустимой величины рассогласования</value>
        [XmlIgnore]
        public double? FaultValue
        {
            get
            {
                double result;
                if (!string.IsNullOrEmpty(this.Fault)
                    && double.TryParse(
                        this.Fault,
                        NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint,
                        NumberFormatInfo.InvariantInfo,
                        out result))
                {
                    return result;
                }

                return null;
            }
        }

        /// <summary>Получает или задает признак обязательности контроля</summary>
        /// <value>Признак обязательности контроля</value>
        [XmlAttribute("tip"), DefaultValue(true)]
        public bool IsMandatory { get; set; }

        /// <summary>Запуск контрольного выражения отчета вместе с контекстом</summary>
        /// <param name="report">Отчет, по данным которого будет выполняться валидация</param>
        /// <param name="result">Результат выполнения</param>
        /// <returns>0 - вычисление контроля прошло успешно, 1 - ошибка вычисления</returns>
        public bool Run(WsrReport report, out IExpressionRunResultRepresentation result)
        {
            this.EnsureControlExpressionIsInited();

            // An invalid expression, or a cross-period one with no previous report, is skipped and
            // reported as success with a null result.
            if (!this._controlExpression.IsValid || this._controlExpression.IsCrossPeriod && report.PreviousReport == null)
            {
                result = null;
                return true;
            }

            ExpressionRunResult tmp;
            bool runResult = this._controlExpression.Run(report, out tmp);
            result = tmp;

            return runResult;
        }

        /// <summary>
        /// инициализация _controlExpression
        /// </summary>
        /// <exception cref="System.Reflection.AmbiguousMatchException"></exception>
        /// <exception cref="System.BadImageFormatException"></exception>
        /// <exception cref="System.TypeLoadException"></exception>
        /// <exception cref="System.MethodAccessException"></exception>
        public void EnsureControlExpressionIsInited()
        {
            // Double-checked locking: the volatile field makes the first unlocked read see a fully
            // built expression, and the second check stops two threads building it.
            if (this._controlExpression != null)
            {
                return;
            }

            lock (_initControlExpressionSyncObject)
            {
                if (this._controlExpression != null)
                {
                    return;
                }

                // The expression captures the property values at first use; changing them later
                // has no effect on this instance.
                this._controlExpression = new ExpressionStateless(
                    this.Id, 
                    this.Name, 
                    this.RuleClause,
                    this.ConditionClause, 
                    this.PeriodClause, 
                    this.PrecisionValue, 
                    this.FaultValue, 
                    (Mode)(this.IsMandatory ? 1 : 0));
            }
        }

        internal void UpdateInternalLinks(WsrtTemplate owner)
        {
            this.OwnerTemplate = owner;
        }
    }
}
