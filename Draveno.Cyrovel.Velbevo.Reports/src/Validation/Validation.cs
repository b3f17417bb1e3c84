/*
 * Provides cell-value checks, each implementing IValueValidator: Validate takes the raw cell text
 * and returns null when it is acceptable, or an error message otherwise. Constructors do the setup
 * once, either parsing a rule string or looking up dictionaries in the owning template. They throw
 * System.Exception when the configuration is unusable, so a broken rule fails when the validator
 * is built rather than on each value. RegularExpressionValidator lets empty input pass, leaving
 * presence to MandatoryValidator. FilterValidator also ties a cell to a master cell elsewhere in
 * the report and subscribes to its changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using Draveno.Cyrovel.Velbevo.Reports.Templates;
using Draveno.Cyrovel.Velbevo.Reports.Templates.Exchange;

namespace Draveno.Cyrovel.Velbevo.Reports.Validation
{
    /// <summary>
    /// Валидатор для работы со словарями
    /// </summary>
    public class DictionaryValidator : IValueValidator
    {
        private const string ErrorMessage = "Значение '{0}' отсутствует в словаре '{1}'";

        private readonly String _dictionaryId;
        private readonly String _dictionaryName;
        private readonly WsrtTemplate _template;

        /// <summary>
        /// Valid when the template's dictionary provider finds at least one entry with this id in
        /// the dictionary; otherwise the message names the value and the dictionary.
        /// </summary>
        public string Validate(string value)
        {
            if (_template.DictionaryProvider.FindById(_template, _dictionaryId, value).Any())
                return null;
            else
                return string.Format(ErrorMessage, value, _dictionaryName);
        }

        /// <summary>
        /// Looks up the dictionary by the title item's DictionaryId and caches its name for
        /// messages; throws when the template has no dictionary list or no such dictionary.
        /// </summary>
        public DictionaryValidator(WsrtTitleItem titleItem)
        {
            _dictionaryId = titleItem.DictionaryId;
            _template = titleItem.OwnerTemplate;

            WsrtDictionaryList templateDictionaries = titleItem.OwnerTemplate.Dictionaries;

            if (templateDictionaries == null || templateDictionaries.GetById(_dictionaryId)  == null)
            {
                throw new System.Exception(string.Format("Словарь {0} отсуствует в шаблоне", titleItem.DictionaryId));
            }

            _dictionaryName = templateDictionaries.GetById(_dictionaryId).Name;
        }
    }

    /// <summary>
    /// Валидатор для проверки регуляркой
    /// </summary>
    public class RegularExpressionValidator : IValueValidator
    {
        private readonly Regex _regularExpression;
        private readonly string _message;

        public string Validate(string value)
        {
            if (value != null)
            {
                value = value.Trim();
            }

            //если значение не заполнено, пропускаем, проверяем это контролом.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            // Match succeeds on any matching substring, so a whole-value check needs ^ and $ in
            // the expression itself.
            if (!_regularExpression.Match(value).Success)
            {
                return _message;
            }

            return null;
        }

        public RegularExpressionValidator(string expression, string message)
        {
            _message = message;
            // IgnoreCase applies to every expression; Compiled adds construction cost in exchange
            // for faster repeated matching.
            _regularExpression = new Regex(expression, RegexOptions.IgnoreCase | RegexOptions.Compiled);
        }
    }

    /// <summary>
    /// Валидатор для проверки, входит ли значение в перечисление допустимых
    /// </summary>
    class EnumValidator : IValueValidator
    {
        private const string ErrorMessage = "Значение '{0}' не содержится в списке допустимых значений: {1}";

        private readonly List<string> _list;

        private string ListText
        {
            get
            {
                return string.Join(", ", _list.ToArray());
            }
        }

        #region IValueValidator Members

        /// <summary>
        /// Membership is exact, case-sensitive and untrimmed. With the list "A,B,C", "B" passes,
        /// while "b" or " B" fail with a message listing "A, B, C".
        /// </summary>
        public string Validate(string value)
        {
            return _list.Contains(value) ? null : string.Format(ErrorMessage, value, ListText);
        }
        #endregion

        internal EnumValidator(string validator)
        {
            // Splits on commas without trimming, so "A, B" yields "A" and " B", and only " B" with
            // its leading space then matches.
            _list = new List<string>(validator.Split(",".ToCharArray()));
        }
    }


    public class FormatValidator : IValueValidator
    {
        /// <summary>
        /// Takes the single word character directly before "(", so "N(10,2)" gives "N".
        /// </summary>
        private static readonly Regex FormatPattern = new Regex(@"\w(?=\()");
        /// <summary>
        /// Captures the comma-separated digits inside the parentheses, "10,2" for "N(10,2)"; an
        /// empty "()" does not match.
        /// </summary>
        private static readonly Regex OptionsPattern = new Regex(@"(?<=\()((\d+),?)+(?=\))");
        private static readonly Regex SplitPattern = new Regex(@", | |,");

        private const string UndefinedFormat = "Неизвестный формат ячейки";
        private const string NonDigitValue = "Ячейка может содержать только число";

        private readonly string _formatType;
        private readonly string[] _formatParameters;

        /// <summary>
        /// Returns false, which makes the constructor throw, when either the type letter or the
        /// digit list is missing.
        /// </summary>
        private static bool ParseFormat(string format, out string formatType, out string[] formatOptionsValues)
        {
            formatType = null;
            formatOptionsValues = null;

            Match formagMatch = FormatPattern.Match(format);
            if (!formagMatch.Success)
            {
                return false;
            }

            formatType = formagMatch.Value;

            var optionsMatch = OptionsPattern.Match(format);
            if (!optionsMatch.Success)
            {
                return false;
            }

            var optionsStr = optionsMatch.Value;
            formatOptionsValues = SplitPattern.Split(optionsStr);
            return true;
        }

        #region FormatMessages

        private string IncorrectPriceseness { get { return "В целой части должно быть не более " + _formatParameters[0] + " символов в дробной не более " + _formatParameters[1]; } }
        private string LengthExcess { get { return "Длина строки ячейки должна быть меньше " + _formatParameters[0] + " символов"; } }

        #endregion

        #region IValueValidator Members

        public string Validate(string value)
        {
            if (value != null)
            {
                value = value.Trim();
            }

            try
            {
                switch (_formatType)
                {
                    case "N":
                        // For "N(10,2)" the pattern becomes ^-?\d{0,10}(\.\d{0,2})?$, allowing up
                        // to ten integer digits and two decimals. With zero decimals no fraction
                        // is allowed. Without exactly two parameters, any digits with an optional
                        // fraction pass.
                        var pattern = new StringBuilder();
                        pattern.Append(@"^-?\d");
                        if (_formatParameters != null && _formatParameters.Length == 2)
                        {
                            var intNumbers = Convert.ToInt32(_formatParameters[0]);
                            var decimalNumbers = Convert.ToInt32(_formatParameters[1]);
                            pattern.AppendFormat("{{0,{0}}}", intNumbers);

                            if (decimalNumbers > 0)
                            {
                                pattern.AppendFormat(@"(\.\d{{0,{0}}})?$", decimalNumbers);
                            }
                            else
                            {
                                pattern.Append("$");
                            }
                        }
                        else
                        {
                            pattern.Append(@"+(\.\d+)?$");
                        }
                        
                        double num;
                        // The number must parse first, so non-numeric text and null get
                        // NonDigitValue before the digit-count check.
                        if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out num))
                        {
                            return NonDigitValue;
                        }

                        var regular = new Regex(pattern.ToString());
                        // With N(10,2), "1e5" parses as a number but fails this pattern and gets
                        // the digit-count message.
                        if (!regular.IsMatch(value))
                        {
                            return IncorrectPriceseness;
                        }
                        
                        return null;

                    case "C":
                        // The limit applies only with exactly one parameter greater than zero;
                        // "C(50)" rejects trimmed values longer than 50 characters.
                        var length = 0;
                        if (_formatParameters != null)
                        {
                            length = _formatParameters.Length == 1
                                         ? Convert.ToInt32(_formatParameters[0])
                                         : 0;
                        }

                        if (length > 0 && value.Length > length)
                        {
                            return LengthExcess;
                        }
                        return null;

                    default:
                        return UndefinedFormat;
                }
            }
            catch (Exception)
            {
                // Any exception while checking, such as a parameter too large for Convert.ToInt32,
                // is reported as an unknown format rather than thrown.
                return UndefinedFormat;
            }
        }

        #endregion

        public FormatValidator(string format)
        {
            if (!ParseFormat(format, out _formatType, out _formatParameters))
            {
                throw new System.Exception("Не правильный формат валидации: " + format);
            }
        }
    }


    /// <summary>
    /// Валидатор для ссылок, фильтрует значения зависимого (указанного в качестве фильтра) поля
    /// </summary>
    public class FilterValidator : IValueValidator
    {
        private const string ErrorMessage = "Для значения \"{0}\" столбца {1} недопустимо значение \"{2}\" столбца {3}";

        #region Fileds

        private readonly WsrSectionCol _relatedCell;
        private readonly WsrSectionCol _reportCell;

        private readonly WsrtDictionary _dictionary;
        private readonly string _extraAttrName;

        /// <summary>
        /// Reads clauses shaped "attr=#section,row,column". "region=#2,1,3" gives attribute
        /// "region", section 2, row 1 and column "3"; the column is the trimmed rest of the string.
        /// </summary>
        private static readonly Regex FilterPattern = new Regex("^(?<attr>[^=]+)=#(?<section>[0-9]+),(?<row>[0-9]+),(?<column>.*)", RegexOptions.IgnoreCase);
        #endregion

        #region Members 

        /// <summary>
        /// Функция проверяет корректность введённого значения
        /// </summary>
        /// <param name="value">Значение</param>
        /// <returns>Сообщение об ошибке, если таковая имела место, иначе - null</returns>
        public string Validate(string value)
        {
            // A term id may occur several times in the dictionary; the value passes when any of
            // its terms carries the master cell's current value in the filter attribute.
            foreach (WsrtDictionaryTerm term in _dictionary.Terms.GetAllById(new WsrtTermId(value)))
            {
                if (ValidateTerm(term))
                    return null;
            }
            return String.Format(ErrorMessage, _relatedCell.Value, _relatedCell.Code, value, _reportCell.Code);
        }

        public bool ValidateTerm(WsrtDictionaryTerm term)
        {
            // The attribute must exist and equal the master cell's value; a term without the
            // attribute is rejected.
            var termAttribute = term.ExtraAttributes[_extraAttrName];
            
            return termAttribute != null && termAttribute.Equals(_relatedCell.Value);
        }

        #endregion

        #region Parsing

        private static void ParseFilterAttributes(string filterString, out string extraAttributeName, out int sectionCode, out int rowCode, out string colCode)
        {
            if (string.IsNullOrEmpty(filterString))
                throw new System.Exception("Фильтр словаря не может быть пустым");

            var match = FilterPattern.Match(filterString);
            if (!match.Success)
                throw new System.Exception("Неправильный формат фильтра словаря: " + filterString);

            extraAttributeName = match.Groups["attr"].Value.Trim();
            if (string.IsNullOrEmpty(extraAttributeName))
                throw new System.Exception("Неправильный формат фильтра словаря, не указан атрибут фильтрации: " + filterString);

            // The group holds only digits, so parsing fails only when the number exceeds the int
            // range.
            if (!int.TryParse(match.Groups["section"].Value, out sectionCode))
                throw new System.Exception("Неправильный формат фильтра словаря, неверный или неуказанный номер раздела: " + filterString);

            if (!int.TryParse(match.Groups["row"].Value, out rowCode))
                throw new System.Exception("Неправильный формат фильтра словаря, неверный или неуказанный номер строки: " + filterString);

            colCode = match.Groups["column"].Value.Trim();
            if (string.IsNullOrEmpty(colCode))
                throw new System.Exception("Неправильный формат фильтра словаря, неверный или неуказанный номер столбца: " + filterString);
        }
        #endregion
        #region Constructor

        public FilterValidator(WsrSectionCol reportCell)
        {
            _reportCell = reportCell;
            int section;
            int row;
            string column;
            ParseFilterAttributes(reportCell.TemplateCell.ValidationClause, out _extraAttrName, out section, out row, out column);
            // Locates the master cell: first the section by code, then every row with the row
            // code, since several rows may share one code.
            var relatedSection = reportCell.OwnerReport.Sections.GetByCode(section);
            WsrSectionRow[] relatedRow = null;
            if (relatedSection != null)
            {
                relatedRow = relatedSection.Rows.GetByCode(row);
            }

            if (relatedRow != null)
            {
                foreach (WsrSectionRow rel in relatedRow)
                {
                    WsrSectionCol pareColumn = rel.Cols.GetByCode(column);
                    if (pareColumn != null)
                    {
                        // In the cell's own section, rows sharing its code are narrowed to its own
                        // row, so each repeated row pairs with its own master. In other sections
                        // any row with the column qualifies, and the last one found wins.
                        if ((object)rel.OwnerSection != (object)reportCell.OwnerSection ||
                            rel.Code != reportCell.OwnerRow.Code ||
                            (object)rel == (object)reportCell.OwnerRow)
                        {
                            _relatedCell = pareColumn;
                        }
                    }
                }
            }
            
            if (_relatedCell == null)
                throw new System.Exception("Не найдена ячейка для фильтрации");

            // Subscribing makes edits to the master cell notify the dependent cell.
            _relatedCell.ValueChanged += reportCell.masterCell_ValueChanged;
            // The dictionary is looked up by the template cell's DictionaryId and used by every
            // later Validate call.
            _dictionary = reportCell.TemplateCell.OwnerTemplate.Dictionaries.GetById(reportCell.TemplateCell.DictionaryId);
        }
        #endregion
    }

    public class MandatoryValidator : IValueValidator
    {

        #region IValueValidator Members

        public string Validate(string value)
        {
            if (value != null)
            {
                value = value.Trim();
            }

            // Whitespace-only values count as missing because of the trim.
            return string.IsNullOrEmpty(value) ? "отсутствует обязательное значение" : null;
        }

        #endregion
    }

    internal class RangeValidator : IValueValidator
    {
        /// <summary>
        /// Accepts "min-max" written in digits, for example "10-20".
        /// </summary>
        private static readonly Regex FormatPattern = new Regex(@"^\d+\-\d+?$");
        /// <summary>
        /// Splits on a hyphen, a space, or a hyphen followed by a space, so "10-20" gives "10" and
        /// "20".
        /// </summary>
        private static readonly Regex SplitPattern = new Regex(@"- | |-");

        private readonly long _minValue;
        private readonly long _maxValue;

        #region MessageText

        private string ErrorMessage { get { return string.Format("Значение должно быть числом в диапазоне от {0} до {1}", _minValue, _maxValue); } }

        #endregion

        #region IValueValidator Members

        public string Validate(string value)
        {
            // Null is treated as "0", so a missing value passes whenever the range includes zero.
            value = (value ?? "0").Trim();
            double val = 0;
            // NumberStyles.Any also accepts signs, thousands separators, currency symbols and
            // exponents. Bounds are inclusive, so with 10-20 both 10 and 20 pass and 20.5 fails.
            if (double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out val))
            {
                if (_minValue <= val && val <= _maxValue)
                {
                    return null;
                }
            }
            
            return ErrorMessage;
        }
        #endregion

        internal RangeValidator(int minValue, int maxValue)
        {
            // The int bounds are widened to long.
            _minValue = minValue;
            _maxValue = maxValue;
        }

        internal RangeValidator(string validator)
        {
            var formatMatch = FormatPattern.Match(validator);
            if (!formatMatch.Success)
            {
                throw new System.Exception(string.Format("Не правильный формат валидации: {0}", validator));
            }

            string[] values = SplitPattern.Split(validator);
            _minValue = long.Parse(values[0]);
            _maxValue = long.Parse(values[1]);
        }
    }
    
    /// <summary>
    /// Валидатор для работы со словарями
    /// </summary>
    public class ApplicationValidator : IValueValidator
    {
        private const string ErrorMessage = "Значение '{0}' отсутствует в словаре '{1}' или приложении '{2}'";

        private readonly WsrtDictionary _dictionary;
        private readonly WsrtDictionary _application;
        
        

        #region IValueValidator Members

        /// <summary>
        /// The id must be present in both the dictionary and the application dictionary; a value
        /// found in only one of them fails.
        /// </summary>
        public string Validate(string value)
        {
            var id = new WsrtTermId(value);

            return _dictionary.Terms.ContainsId(id) && _application.Terms.ContainsId(id) 
                ? null
                : string.Format(ErrorMessage, value, _dictionary.Name, _application.Name);
        }

        #endregion

        /// <summary>
        /// The dictionary id comes from DictionaryId and the application id from ValidationClause;
        /// both are looked up in the template's dictionary list and must exist.
        /// </summary>
        public ApplicationValidator(WsrtSectionColumnDefaultCell cell)
        {
            WsrtDictionaryList dictionaryList = cell.OwnerTemplate.Dictionaries;
            string dictionaryId = cell.DictionaryId; 
            string applicationId = cell.ValidationClause;

            if (dictionaryList == null || (_dictionary = dictionaryList.GetById(dictionaryId)) == null)
            {
                throw new System.Exception(string.Format("Словарь {0} отсуствует в шаблоне", dictionaryId));
            }

            if ((_application = dictionaryList.GetById(applicationId)) == null)
            {
                throw new System.Exception(string.Format("Приложение {0} отсуствует в шаблоне", applicationId));
            }
        }

        /// <summary>
        /// Конструктор для юнит-тестов
        /// </summary>
        public ApplicationValidator(WsrtDictionary dictionary, WsrtDictionary application)
        {
            // Takes the dictionaries directly, without the existence checks that the other
            // constructor performs.
            _dictionary = dictionary;
            _application = application;
        }
    }

}
