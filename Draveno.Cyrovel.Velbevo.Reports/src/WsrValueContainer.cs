/*
 * Base for report values stored as strings, with normalising on assignment, change notification
 * and validation. Validators come from one of two sources. For title-page items the constructor
 * builds them at once from the field id, a fixed table of pattern validators and the template's
 * dictionaries. For section columns, AssertInitialized builds them on the first validation from
 * the template cell's validation type and format. Validate returns the first failing validator's
 * message, prefixed with the friendly name; for an empty value it checks only whether the value is
 * mandatory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

using Draveno.Cyrovel.Velbevo.Reports.Validation;
using Draveno.Cyrovel.Velbevo.Reports.Templates;

namespace Draveno.Cyrovel.Velbevo.Reports
{
    public abstract class WsrValueContainer
    {
        /// <summary>
        /// Keys are matched as substrings of a title field id, ignoring case. InitValidators takes
        /// the first key, in enumeration order, whose validator is not null; entries with a null
        /// validator are passed over. Example: okfs accepts "16" but rejects "06".
        /// </summary>
        internal static Dictionary<string, IValueValidator> FieldValidators
            = new Dictionary<string, IValueValidator>
                  {
                      {"okpo", new RegularExpressionValidator(@"^[0-9]{1,14}$", "Код ОКПО должен содержать только цифры, от 1 до 14 знаков (включая лидирующие нули)")},
                      {"okato", new RegularExpressionValidator(@"^[0-9]{2,11}$", "Код ОКАТО должен содержать только цифры, от 2 до 11 знаков (включая лидирующие нули)")},
                      {"okved", new RegularExpressionValidator(@"^([0-9]{2})(\.[0-9]{2}){0,1}(\.[0-9]{1,2}){0,1}$", "Код ОКВЭД должен содержать только цифры и точки, от 2 до 8 знаков, в формате xx.xx.xx")},
                      {"okfs", new RegularExpressionValidator(@"^[1-9][0-9]$", "Код ОКФС должен содержать ровно две цифры, без лидирующих нулей")},
                      {"okcm", new RegularExpressionValidator(@"^[0-9]{1,3}$", "Код ОКСМ должен содержать только цифры, от 1 до 3 знаков (включая лидирующие нули)")},
                      {"name", null},
                      {"phone", null},
                      {"leader_fio", null},
                      {"responsible_fio", null},
                      {"responsible_post", null}
                  };

        public event ValueChangedEventHandler ValueChanged;

        protected bool _isMandatory;
        protected List<IValueValidator> _validators;

        protected string _value;
        /// <summary>
        /// A whitespace-only value becomes null. Any other value is trimmed, unless this is a
        /// section column whose template cell has a dictionary; such dictionary values keep their
        /// spaces. ValueChanged fires only when the stored string really changes: setting " 5 "
        /// over "5" on a plain field raises nothing.
        /// </summary>
        [XmlIgnore]
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                // корректируем пустое значение до null
                if (value != null && value.Trim() == string.Empty)
                {
                    value = null;
                }

                if (value != null)
                {
                    // обрезаем пробелы, если значение не выбирается из справочника
                    if (this as WsrSectionCol == null
                        || ((WsrSectionCol) this).TemplateCell == null
                        || ((WsrSectionCol) this).TemplateCell.Dictionary == null)
                    {
                        value = value.Trim();
                    }
                }

                if (_value == value) return;

                string oldValue = _value;
                _value = value;

                OnValueChanged(oldValue);
            }
        }

        [XmlIgnore]
        public abstract string Address { get; }

        [XmlIgnore]
        public virtual string FriendlyName
        {
            get
            {
                return this.Address;
            }
        }

        /// <summary>
        /// Only AssertInitialized sets this, and only for the application and filter validation
        /// types.
        /// </summary>
        public bool IsValidatedByDictionary { get; private set; }
        protected FilterValidator FilterValidator { get; private set; }

        /// <summary>
        /// Calls AssertInitialized first so that column validators exist. A blank value gives a
        /// message only when the container is mandatory and isMandatoryApplicable is true.
        /// Otherwise the validators run in list order, and the first non-null message is returned,
        /// formatted.
        /// </summary>
        public string Validate(string value, bool isMandatoryApplicable)
        {
            AssertInitialized();

            if (value != null && value.Trim() == string.Empty)
            {
                value = null;
            }

            // == Если значение отсутствует
            if (value == null)
            {
                // валидация - только проверка обязательности
                if (_isMandatory && isMandatoryApplicable)
                    return FormatMessage("поле обязательно для заполнения");
                else
                    return null;
            }

            // == если есть необходимые для проверки значения
            if (_validators == null)
                return null;

            foreach (var validator in _validators)
            {
                string result;
                if ((result = validator.Validate(value)) != null)
                {
                    return FormatMessage(result);
                }
            }

            return null;
        }

        /// <summary>
        /// Checks the stored value with the mandatory rule applied.
        /// </summary>
        public string Validate()
        {
            return Validate(_value, true);
        }

        /// <summary>
        /// A non-null _validators list means initialization has already run, so title items and
        /// columns after their first pass return at once. A container that is not a section column,
        /// or has no template cell, gets an empty list, and this method does not mark it mandatory.
        /// </summary>
        protected void AssertInitialized()
        {
            if (_validators != null)
                return;

            _validators = new List<IValueValidator>();

            var colContainer = this as WsrSectionCol;
            if (colContainer == null)
                return;

            var templateCol = colContainer.TemplateCell;
            if (templateCol == null || templateCol == null)
                return;

            try
            {
                switch (templateCol.ValidationType)
                {
                    case WsrtValidationType.VldRange:
                        if (!string.IsNullOrEmpty(templateCol.ValidationClause))
                        {
                            AddValidator(new RangeValidator(templateCol.ValidationClause));
                        }
                        break;
                    case WsrtValidationType.VldEnum:
                        AddValidator(new EnumValidator(templateCol.ValidationClause));
                        break;
                    case WsrtValidationType.VldApplication:
                        // Dictionary-backed types also set IsValidatedByDictionary. The filter
                        // validator is kept in FilterValidator for subclasses to reach.
                        IsValidatedByDictionary = true;
                        AddValidator(new ApplicationValidator(templateCol));
                        break;
                    case WsrtValidationType.VldFilter:
                        IsValidatedByDictionary = true;
                        FilterValidator = new FilterValidator(colContainer);
                        AddValidator(FilterValidator);
                        break;
                }

                // по формату
                AddFormatValidator(templateCol.Format);
            }
            catch
            {
            }

            // The column is mandatory when it has a positive SpecificIndex or its template input
            // type is Mandatory. This check runs after the try block, whether or not building the
            // validators succeeded.
            if (colContainer.SpecificIndex > 0 || templateCol.InputType == WsrtInputType.Mandatory)
            {
                _isMandatory = true;
            }
        }

        /// <summary>
        /// Returns null when there are no subscribers. Otherwise it returns the args handed to the
        /// handlers, which carry the previous value.
        /// </summary>
        protected virtual ValueChangedEventArgs OnValueChanged(string oldValue)
        {
            if (ValueChanged == null) return null;

            var ea = new ValueChangedEventArgs();
            ea.OldValue = oldValue;
            ValueChanged(this, ea);

            return ea;
        }

        private void AddFormatValidator(string format)
        {
            if (string.IsNullOrEmpty(format))
            {
                return;
            }

            AddValidator(new FormatValidator(format));
        }

        private void AddValidator(IValueValidator validator)
        {
            if (_validators == null)
                _validators = new List<IValueValidator>();
            _validators.Add(validator);
        }

        /// <summary>
        /// Example: FriendlyName "A1" and message "x" give "A1: x". With an empty name the message
        /// is left unchanged. FriendlyName falls back to Address.
        /// </summary>
        private string FormatMessage(string message)
        {
            var buf = new StringBuilder();
            if (!string.IsNullOrEmpty(FriendlyName))
            {
                buf.AppendFormat("{0}: ", FriendlyName);
            }
            buf.Append(message);
            return buf.ToString();
        }
        protected WsrValueContainer()
        {
        }

        /// <summary>
        /// _validators stays null here, so section columns build their validators later in
        /// AssertInitialized.
        /// </summary>
        protected WsrValueContainer(string value)
        {
            IsValidatedByDictionary = false;
            _value = value;
        }

        /// <summary>
        /// Инициализация валидаторов для полей титульного листа
        /// </summary>
        /// <param name="templateTitleItem">Шаблон поля титульного листа</param>
        protected WsrValueContainer(string value, WsrtTitleItem templateTitleItem)
        {
            IsValidatedByDictionary = false;
            _value = value;
            InitValidators(templateTitleItem);
        }

        /// <summary>
        /// Every title item starts with MandatoryValidator and then gets at most one pattern
        /// validator from FieldValidators.
        /// </summary>
        protected void InitValidators(WsrtTitleItem templateTitleItem)
        {
            _validators = new List<IValueValidator>
                              {
                                  new MandatoryValidator()
                              };

            foreach (var fieldParam in FieldValidators.Keys)
            {
                if (templateTitleItem.FieldId.IndexOf(fieldParam, StringComparison.OrdinalIgnoreCase) >= 0
                    && FieldValidators[fieldParam] != null)
                {
                    _validators.Add(FieldValidators[fieldParam]);
                    break;
                }
            }

            //# Обязатено добавляем в поле "Код по ОКПО" регулярное выражение
            //# Устранение недоработки в заполнении титульного листа
            if (templateTitleItem.FieldId == templateTitleItem.OwnerTemplate.Object && _validators.Count == 1)
            {
                // This runs only when the field id equals the template's Object value and no table
                // pattern matched, so the list holds just MandatoryValidator. The field then gets
                // the okpo pattern and is marked mandatory.
                _validators.Add(FieldValidators["okpo"]);
                _isMandatory = true;
            }

            // A DictionaryValidator is added only when the item names a dictionary id that the
            // owner template's dictionary list actually contains.
            if (!string.IsNullOrEmpty(templateTitleItem.DictionaryId))
            {
                if (templateTitleItem.OwnerTemplate.Dictionaries != null)
                {
                    if (templateTitleItem.OwnerTemplate.Dictionaries.GetById(templateTitleItem.DictionaryId) != null)
                    {
                        _validators.Add(new DictionaryValidator(templateTitleItem));
                    }
                }
            }
        }
    }
}
