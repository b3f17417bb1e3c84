/*
 * Provides shared helpers for the expression evaluator: tokenising regexes, lazily loaded XML
 * configuration for operators, functions and constants, and value conversions used in comparisons
 * and arithmetic. An operator's priority and calculation-function name are read from the operators
 * document on first request. Both are cached per operator in two dictionaries that LoadOpeartor
 * always fills together. Constants are cached the same way from their own document, while function
 * names are looked up in their document on every call. All state is static and fills lazily on
 * first use.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.Utility.Extensions;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.Services;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator
{
    public static class EvaluatorHelper
    {
        /// <summary>
        /// Anchored at the start after optional whitespace: for "  12.5+x", group 1 is "12.5". For
        /// "12.", it is just "12", because the fraction needs at least one digit.
        /// </summary>
        public static Regex REGULAR_LITERAL = new Regex(@"^\s*([0-9]+(\.[0-9]+)?)", RegexOptions.Compiled);
        /// <summary>
        /// Two-character operators are listed before the single characters, so "&lt;=" is taken as
        /// one token rather than "&lt;" followed by "=". "?" and "??" both match through \?{1,2}.
        /// </summary>
        public static Regex REGULAR_OPERATOR = new Regex(@"^\s*(&&|\|\||<=|>=|==|!=|\?{1,2}|[=\+\-\*/%^()!<>:])", RegexOptions.Compiled);
        /// <summary>
        /// Allows an optional leading minus, then letters or underscores, then letters, digits,
        /// underscores and dots. So "row.Price1" is one token, and "-x" keeps its minus.
        /// </summary>
        public static Regex REGULAR_SYMBOL = new Regex(@"^\s*(\-?\b*[_a-zA-Z]+[_a-zA-Z0-9\.]*)", RegexOptions.Compiled);
        /// <summary>
        /// Matches only at the very start, with no leading whitespace. The named group "string"
        /// holds the text between apostrophes, and '' does not match because at least one character
        /// is required.
        /// </summary>
        public static Regex REGULAR_STRING = new Regex(@"^'(?<string>[^']+)'", RegexOptions.Compiled);

        public static readonly string ATR_PRIORITY = "Priority";
        public static readonly string ATR_VALUE = "Value";
        public static readonly string ATR_CALCULATION = "Calculation";

        public static string OPERATORS_DOC_NAME = "Operators";
        private static XDocument operatorsDoc = null;
        public static string FUNCTION_DOC_NAME = "Functions";
        private static XDocument functionsDoc = null;
        public static string CONST_DOC_NAME = "Constants";
        private static XDocument constantsDoc = null;

        /// <summary>
        /// Both caches are keyed by operator text. Every key LoadOpeartor adds goes into both
        /// dictionaries, so after a load the two hold the same keys.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, int> operatorsPriority;
        private static System.Collections.Generic.Dictionary<string, string> operatorsFunction;
        private static System.Collections.Generic.Dictionary<string, object> Constants;

        /// <summary>
        /// Invariant format, so parsing and converting always expect a dot as the decimal
        /// separator.
        /// </summary>
        public static NumberFormatInfo FORMAT = NumberFormatInfo.InvariantInfo;
        public static readonly string ATR_SYMBOL = "symbol";

        #region [ Методы ]

        /// <summary>
        /// Checks the cache first; a default KeyValuePair has a null Key, which marks a miss. An
        /// operator missing from the document is cached with priority 0, so later calls do not
        /// rescan the XML.
        /// </summary>
        public static int GetOperatorPriority(string oper)
        {
            InitOperators();
            var item = operatorsPriority.FirstOrDefault(e => e.Key == oper);
            if (item.Key != null)
                return item.Value;

            LoadOpeartor(oper);
            item = operatorsPriority.FirstOrDefault(e => e.Key == oper);

            return item.Value;
        }

        private static void LoadOpeartor(string oper)
        {
            // Takes the first element whose Value attribute equals oper. A matched element must
            // carry an integer Priority attribute, otherwise int.Parse throws.
            var elem = operatorsDoc.Root.Elements().FirstOrDefault(e => e.Attribute(ATR_VALUE) != null && e.Attribute(ATR_VALUE).Value == oper);
            var prior = elem == null ? 0 : int.Parse(elem.Attribute(ATR_PRIORITY).Value);
            var calc = elem == null ? null : elem.Attribute(ATR_CALCULATION) == null ? null : elem.Attribute(ATR_CALCULATION).Value;
            // Dictionary.Add throws on an existing key, so this runs only after a cache miss.
            operatorsPriority.Add(oper, prior);
            operatorsFunction.Add(oper, calc);
        }

        private static void InitOperators()
        {
            // The document and both dictionaries are created in the same step, so a loaded
            // document always comes with empty or filled caches.
            if (operatorsDoc == null)
            {
                operatorsDoc = LoadResourcesService.GetEvolutorConfigDocument(OPERATORS_DOC_NAME);
                operatorsPriority = new System.Collections.Generic.Dictionary<string, int>();
                operatorsFunction = new System.Collections.Generic.Dictionary<string, string>();
            }
        }

        public static string GetOperatorFuncName(string oper)
        {
            if (operatorsFunction == null)
                InitOperators();

            var item = operatorsFunction.FirstOrDefault(e => e.Key == oper);
            // An operator already cached with no Calculation attribute has a non-null Key, so it
            // is not reloaded and null is returned.
            if (item.Value == null && item.Key == null)
            {
                LoadOpeartor(oper);
                item = item = operatorsFunction.FirstOrDefault(e => e.Key == oper);
            }
            return item.Value;
        }

        public static object GetConstValue(string con)
        {
            if (Constants == null)
                InitConstatnts();

            var item = Constants.FirstOrDefault(e => e.Key == con);
            // LoadConstant adds nothing for an unknown symbol, so an unknown constant is looked up
            // in the XML again on every call and returns null.
            if (item.Value == null && item.Key == null)
            {
                LoadConstant(con);
                item = item = Constants.FirstOrDefault(e => e.Key == con);
            }

            return item.Value;
        }

        private static void InitConstatnts()
        {
            if (constantsDoc == null)
            {
                constantsDoc = LoadResourcesService.GetEvolutorConfigDocument(CONST_DOC_NAME);
            }
            // The document may already have been loaded by IsConst, so the dictionary is created
            // separately from it.
            if (Constants == null)
                Constants = new System.Collections.Generic.Dictionary<string, object>();
        }

        private static void LoadConstant(string con)
        {
            var elem = constantsDoc.Root.Elements().FirstOrDefault(e => e.Attribute(ATR_SYMBOL) != null && e.Attribute(ATR_SYMBOL).Value == con);
            if (elem != null)
            {
                object value = null;
                if (elem.Attribute(ATR_VALUE) != null)
                    value = elem.Attribute(ATR_VALUE).Value;
                // The stored value is the Value attribute's text, or null when the element has no
                // such attribute.
                Constants.Add(con, value);
            }
        }

        public static bool IsFunction(string symb)
        {
            if (functionsDoc == null)
                functionsDoc = LoadResourcesService.GetEvolutorConfigDocument(FUNCTION_DOC_NAME);
            // Function names are matched on the Value attribute, and the document is scanned on
            // each call.
            var elem = functionsDoc.Root.Elements().FirstOrDefault(e => e.Attribute(ATR_VALUE) != null && e.Attribute(ATR_VALUE).Value == symb);

            return elem != null;
        }

        public static bool IsConst(string symb)
        {
            if (constantsDoc == null)
                constantsDoc = LoadResourcesService.GetEvolutorConfigDocument(CONST_DOC_NAME);
            // Constants are matched on the lowercase "symbol" attribute, unlike operators and
            // functions.
            var elem = constantsDoc.Root.Elements().FirstOrDefault(e => e.Attribute(ATR_SYMBOL) != null && e.Attribute(ATR_SYMBOL).Value == symb);
            return elem != null;
        }

        public static double? NodeToDouble(IEvaluatedNode node)
        {
            // Evaluates the whole subtree and unwraps the result through
            // FormFunctionHelper.ExtractValue before converting it.
            return ObjectToDouble(ExpressionEvaluate.GetResult(node));
        }

        /// <summary>
        /// Returns null for null, for an empty string, for text that does not parse and for types
        /// not handled below (float, long and others). Commas are turned into dots first, so "1,5"
        /// becomes 1.5.
        /// </summary>
        public static double? ObjectToDouble(this object value)
        {
            if (value == null)
                return null;

            if (value is string)
            {
                var str = Convert.ToString(value);

                if (str == string.Empty)
                    return null;

                if (str.Contains(','))
                    value = str.Replace(',', '.');
                double res;
                if (double.TryParse((string)value, NumberStyles.Number, FORMAT, out res))
                    return res;

                return null;
            }
            else if (value is IEvaluate)
            {
                value = ((IEvaluate)value).Function.Value;
                return Convert.ToDouble(value, FORMAT);
            }
            else if (value is bool)
            {
                // true becomes 1 and false becomes 0.
                return Convert.ToDouble((bool)value);
            }
            else if (value is double)
            {
                return (double)value;
            }
            else if (value is int)
            {
                return Convert.ToDouble(value, FORMAT);
            }
            else if (value is decimal)
            {
                return Convert.ToDouble(value, FORMAT);
            }

            return null;
        }

        public static bool? ObjectToBool(object value)
        {
            if (value.With(v => v.ToString()).IsNullEmpty())
                return null;
            // Convert.ToBoolean gives true for any non-zero number, and for strings accepts only
            // "True" or "False" in any letter case; other text throws.
            return Convert.ToBoolean(value);
        }

        public static string ObjectToString(object value)
        {
            // XmlConvert writes doubles culture-independently, so 1.5 becomes "1.5" and infinities
            // become "INF" or "-INF".
            if (value is double)
                return XmlConvert.ToString((double)value);
            return (string)Convert.ChangeType(value, typeof(string));
        }

        /// <summary>
        /// Handles same-type values entirely through Object.Equals. Cross-type pairs are then
        /// compared by converting both sides to one type.
        /// </summary>
        public static bool Equals(object left, object right)
        {
            if (Object.Equals(left, right))
                return true;

            if (left.IsNull() || right.IsNull())
                return false;

            var leftType = left.GetType();
            var rightType = right.GetType();

            // Values of the same type were already compared by Object.Equals above, so unequal
            // values of one type stop here.
            if (leftType == rightType)
                return false;

            // A string on either side compares the text forms: 1.5 and "1.5" are equal.
            if (leftType == typeof(string) || rightType == typeof(string))
            {
                return ObjectToString(left) == ObjectToString(right);

            }
            else if (leftType == typeof(double) || rightType == typeof(double))
            {
                var left_ = ObjectToDouble(left);
                var right_ = ObjectToDouble(right);
                if (left_ != right_)
                    return false;
                return left_.HasValue == right_.HasValue;
            }
            else if (leftType == typeof(bool) || rightType == typeof(bool))
            {
                var left_ = ObjectToBool(left);
                var right_ = ObjectToBool(right);
                if (left_ != right_)
                    return false;
                return left_.HasValue == right_.HasValue;
            }

            return false;
        }

        /// <summary>
        /// Builds an exception from the node text, the operator value and both operands. It returns
        /// the exception as a value instead of throwing it, as ExpressionEvaluate also does with
        /// operator errors.
        /// </summary>
        public static object EvaluateException(IEvaluatedNode node, object left, object right)
        {
            var msg = "Невозможно вычислить выражение " + node.ToString();
            var msgOp = "\r Операция " + Convert.ToString(node.Value);
            var msgParams = "\r Входные параметры: left = " + Convert.ToString(left) + " righr = " + Convert.ToString(right);
            return new Exception(msg + msgOp + msgParams);
        }

        internal static EvaluatorException GetErrorForNode(string format, IEvaluatedNode node)
        {
            // The format's {0} is filled with the node's Symbol.
            return new EvaluatorException(string.Format(format, node.Symbol), node);
        }

        /// <summary>
        /// Any value ObjectToDouble cannot convert, such as "abc", gives a null double?. A
        /// comparison with null is false, so all four sign checks return false for it.
        /// </summary>
        public static bool IsPositive(object value)
        {
            if (value == null)
                return false;

            var dVal = ObjectToDouble(value);
            if (dVal > 0)
                return true;

            return false;
        }

        public static bool IsPositiveZero(object value)
        {
            if (value == null)
                return false;

            var dVal = ObjectToDouble(value);
            if (dVal >= 0)
                return true;

            return false;
        }

        public static bool IsNegative(object value)
        {
            if (value == null)
                return false;

            var dVal = ObjectToDouble(value);
            if (dVal < 0)
                return true;

            return false;
        }

        public static bool IsNegativeZerro(object value)
        {
            if (value == null)
                return false;

            var dVal = ObjectToDouble(value);
            if (dVal <= 0)
                return true;

            return false;
        }

        /// <summary>
        /// Extension method: true only when ObjectToDouble yields a value. A conversion that throws
        /// counts as false instead of propagating.
        /// </summary>
        public static bool IsDouble(this object value)
        {
            double? d = null;
            try
            {
                d = ObjectToDouble(value);
            }
            catch (Exception)
            {
            }
            return d != null;
        }
        #endregion
    }
}
