/*
 * Holds a dictionary term identifier parsed from text into one of three shapes. An all-digit value
 * is kept as a long. A dotted digit list with an optional trailing letter segment is kept as an
 * int array plus a suffix. Anything else is kept as an interned string. Each numeric part is
 * stored with "1" prepended so leading zeros survive parsing, and ToString strips it again.
 * Equality, hashing and ordering compare the shape first and then the stored parts, and
 * Equals(object) also accepts a raw string by parsing it first.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{
    /// <summary>
    /// Идентифкатор термина, тип может быть центом, чиcлом, строкой или массивом чисел состоящим из чисел с возможным строковым продолжением
    /// (для иерархического списка)
    /// </summary>
    public class WsrtTermId : IEquatable<WsrtTermId>, IComparable<WsrtTermId>
    {
        /// <summary>
        /// Тип идентификатора
        /// </summary>
        private enum ValueType
        {
            /// <summary>
            /// Declaration order sets CompareTo's ordering across shapes: String ids sort before
            /// Long ids, which sort before IntArray ids.
            /// </summary>
            String,
            Long,
            IntArray
        }

        /// <summary>
        /// Строка, подставляемая в иерархический код (при необходимости) вначале каждого числа
        /// </summary>
        private const string LEADING_ZERO_HOLDER = "1";

        /// <summary>
        /// Separator used both to split hierarchical input and to rebuild it in ToString.
        /// </summary>
        private const char INT_ARRAY_DELIMITER = '.';

        /// <summary>
        /// Matches two or more dot-separated digit groups with an optional final segment of
        /// letters, such as "01.2" or "1.2.3.A"; a single digit group is taken earlier as a Long.
        /// </summary>
        private static readonly Regex ArrayPattern = new Regex(@"^\d+\.\d+(\.\d+)*(\.\p{L}+)?$");

        /// <summary>
        /// Тип идентификатора
        /// </summary>
        private readonly ValueType _valueType;

        /// <summary>
        /// Числовой идентификатор
        /// </summary>
        private readonly long? _lId;
        
        /// <summary>
        /// Строковый идентификатор
        /// </summary>
        private readonly string _sId;
        
        /// <summary>
        /// Идентификатор в виде целочисленного массива
        /// </summary>
        private readonly int[] _aiId;

        public WsrtTermId()
        {
            _valueType = ValueType.String;
            _sId = string.Empty;
        }

        public WsrtTermId(string value)
        {
            _sId = string.Empty;
            long lCode;
            // NumberStyles.None accepts plain digits only, so signs, spaces and separators send
            // the value to the other branches.
            if (!string.IsNullOrEmpty(value) && long.TryParse(value, NumberStyles.None, null, out lCode))
            {
                // Prepending "1" keeps leading zeros: "007" is stored as 1007, so it differs from
                // "7" (stored as 17), and ToString gives back "007".
                _lId = (lCode >= 0) ? long.Parse(LEADING_ZERO_HOLDER + value) : lCode;
                _valueType = ValueType.Long;
            }
            else if (!string.IsNullOrEmpty(value) && ArrayPattern.IsMatch(value))
            {
                // For "01.2.A" the segments are "01", "2" and "A", which parse to 101, 12 and a
                // failure.
                string[] codes = value.Split(INT_ARRAY_DELIMITER);
                _aiId = new int[codes.Length];
                for (int index = 0; index < codes.Length; index++)
                {
                    // TryParse writes 0 into the slot when it fails; only the last segment may
                    // fail, and its text then becomes the suffix.
                    if (!int.TryParse(LEADING_ZERO_HOLDER + codes[index], out _aiId[index]))
                    {
                        // Если спишок длиной 4 и строка "1.2.3.A"
                        if (index != codes.Length - 1)
                            throw new System.Exception("Неверный формат элемента справочника: " + value);
                        _sId = codes[index];
                    }
                }
                
                // A suffix means the last slot holds no number, so the array is shortened by one:
                // "01.2.A" ends as [101, 12] with suffix "A".
                if (!string.IsNullOrEmpty(_sId))
                {
                    var tmpAiId = new int[codes.Length - 1];
                    Array.Copy(_aiId, tmpAiId, codes.Length - 1);
                    _aiId = tmpAiId;
                }

                _valueType = ValueType.IntArray;
            }
            else
            {
                // Interning lets equal string ids share one instance; null becomes the empty
                // string, the same as the parameterless constructor.
                _sId = string.Intern(value ?? string.Empty);
                _valueType = ValueType.String;
            }
        }

        /// <summary>
        /// Orders by shape first and then within the shape; other must be non-null because its
        /// fields are read directly.
        /// </summary>
        public int CompareTo(WsrtTermId other)
        {
            int result;

            if ((result = _valueType.CompareTo(other._valueType)) != 0)
            {
                return result;
            }

            switch (_valueType)
            {
                case ValueType.String:
                    return string.CompareOrdinal(_sId, other._sId);
                case ValueType.Long:
                    // Because of the "1" prefix, more digits sort later whatever their value: "9"
                    // is 19 and "10" is 110, but "01" is 101 and sorts after "2" at 12.
                    return Nullable.Compare(_lId, other._lId);
                case ValueType.IntArray:
                    // Segments are compared pairwise up to the shorter length, and the first
                    // difference decides, so "1.5" sorts before "2.1".
                    for (int index = 0; index < Math.Min(_aiId.Length, other._aiId.Length); index++)
                    {
                        int arrayIdResult;
                        if ((arrayIdResult = _aiId[index].CompareTo(other._aiId[index])) != 0)
                        {
                            return arrayIdResult;
                        }
                    }

                    int lengthCompare;
                    // When the common part is equal, the shorter code comes first, so "1.2"
                    // precedes "1.2.3".
                    if ((lengthCompare = _aiId.Length.CompareTo(other._aiId.Length)) != 0)
                    {
                        return lengthCompare;
                    }

                    // With equal numbers and length, the letter suffix decides by ordinal
                    // comparison; a missing suffix is the empty string and sorts first.
                    result = string.CompareOrdinal(_sId, other._sId);
                    break;
            }

            return result;
        }

        public override string ToString()
        {
            switch (_valueType)
            {
                case ValueType.String:
                    return this._sId ?? string.Empty;

                case ValueType.Long:
                    // Remove(0, 1) strips the prepended "1", turning 1007 back into "007".
                    return this._lId.HasValue ? this._lId.ToString().Remove(0, LEADING_ZERO_HOLDER.Length) : string.Empty;

                case ValueType.IntArray:
                    var builder = new StringBuilder();
                    for (int i = 0; i < this._aiId.Length; i++ )
                    {
                        if (builder.Length > 0)
                        {
                            builder.Append(INT_ARRAY_DELIMITER);
                        }
                        // Each segment loses its prepended "1" before joining, so [101, 12] gives
                        // "01.2".
                        builder.Append(this._aiId[i].ToString().Remove(0, LEADING_ZERO_HOLDER.Length));
                    }
                    // The suffix is appended as one more segment, restoring "01.2.A".
                    if (!string.IsNullOrEmpty(_sId))
                    {
                        builder.Append(INT_ARRAY_DELIMITER);
                        builder.Append(_sId);
                    }

                    return builder.ToString();
            }

            return string.Empty;
        }
        #region IEquatable<WsrtTermId> Members

        public bool Equals(WsrtTermId other)
        {
            if ((object)other == null)
            {
                return false;
            }

            if ((object)this == (object)other)
            {
                return true;
            }

            if (_valueType != other._valueType)
            {
                return false;
            }

            switch (_valueType)
            {
                case ValueType.String:
                    return _sId.Equals(other._sId);
                case ValueType.Long:
                    return _lId.Equals(other._lId);
                case ValueType.IntArray:
                    // Arrays of different length are never equal; for equal lengths, every number
                    // and then the suffix (empty when absent) must match.
                    if (_aiId.Length == other._aiId.Length)
                    {
                        for (int i = 0; i < _aiId.Length; i++)
                        {
                            if (!_aiId[i].Equals(other._aiId[i]))
                            {
                                return false;
                            }
                        }

                        return this._sId.Equals(other._sId);
                    }

                    break;
            }

            return false;
        }

        /// <summary>
        /// Null-tolerant helper behind == and !=: two nulls are equal, and a null and a non-null
        /// are not.
        /// </summary>
        public static bool Equals(WsrtTermId a, WsrtTermId b)
        {
            if ((object)a == null)
            {
                return ((object)b == null);
            }
            return a.Equals(b);
        }

        public static bool operator ==(WsrtTermId a, WsrtTermId b)
        {
            return Equals(a, b);
        }

        public static bool operator !=(WsrtTermId a, WsrtTermId b)
        {
            return !Equals(a, b);
        }

        #endregion

        /// <summary>
        /// A string argument is parsed into a WsrtTermId first, so an id built from "007" equals
        /// the string "007" but not "7"; any other type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Мы не можем на данный момент быть уверены, от кого к нам пришла строка
            if (obj == null || GetType() != obj.GetType() && !(obj is string))
            {
                return false;
            }

            return Equals(obj is string ? new WsrtTermId(obj as string) : (WsrtTermId)obj);
        }

        /// <summary>
        /// Хеш-функция для перечисления из любого числа полей
        /// </summary>
        private static int RsHash(params Object[] input)
        {
            // Folds each non-null item's hash into a running value, and the multiplier changes
            // after every item, so the order of items affects the result.
            int b = 0;
            int a = 63689;

            for (var i = 0; i < input.Length; i++)
            {
                if (input[i] != null)
                {
                    b = b * a + input[i].GetHashCode();
                    a *= 378551;
                }
            }

            return b;
        }

        /// <summary>
        /// Each shape hashes only the fields that Equals compares for it, so equal ids get equal
        /// hashes.
        /// </summary>
        public override int GetHashCode()
        {
            switch (_valueType)
            {
                case ValueType.String:
                    return _sId.GetHashCode();
                case ValueType.Long:
                    return _lId.GetHashCode();
                case ValueType.IntArray:
                    if (_aiId != null && _aiId.Length > 0)
                    {
                        // Array.Copy boxes each int into the object array that RsHash takes.
                        var items = new object[_aiId.Length];
                        Array.Copy(_aiId, items, _aiId.Length);
                        int hash = RsHash(items);
                        if (!string.IsNullOrEmpty(_sId))
                        {
                            // The suffix is mixed in with XOR only when present, in line with
                            // Equals treating a missing suffix as empty.
                            hash = hash ^ _sId.GetHashCode();
                        }

                        return hash;
                    }

                    break;
            }
            // Reached for an IntArray with no elements, which gets the same hash as an empty
            // String id.
            return string.Empty.GetHashCode();
        }
    }
}
