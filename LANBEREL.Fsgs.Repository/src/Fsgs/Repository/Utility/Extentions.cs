/*
 * Converts between Guid and the 32-character lowercase hex identifier, and between DateTime and
 * the package date text. It also turns exchange and transaction types into the byte codes used in
 * package file names. Date text is written with Constants.DateTimeFormatString and read back with
 * the matching regular expression from the same class.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using LANBEREL.Fsgs.DAL.Attributes;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.Repository.Infrastructure;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.Repository.Utility
{
    public static class Extentions
    {
        /// <summary>
        /// Преобразует <see cref="Guid"/> в FSGS-идентификатор
        /// </summary>
        public static string ToFsgsUuid(this Guid guid)
        {
            // Guid.ToString() gives 36 characters with four hyphens; removing the hyphens leaves
            // 32 hex digits.
            return guid.ToString().Replace("-", "").ToLower();
        }

        /// <summary>
        /// Преобразует FSGS-идентификатор в <see cref="Guid"/>
        /// </summary>
        public static Guid FsgsIdToGuid(this string guid)
        {
            // The Guid constructor accepts the 32-digit form made by ToFsgsUuid as well as the
            // hyphenated form; any other text throws FormatException.
            return new Guid(guid);
        }

        /// <summary>
        /// Преобразует DateTime во время текстовым выражением
        /// </summary>
        public static string ToDateTimeString(this DateTime value)
        {
            return value.ToString(Constants.DateTimeFormatString);
        }

        /// <summary>
        /// Преобразует строку в DateTime
        /// </summary>
        /// <param name="value">строка, должна содержать дату/время в формате Constants.DateTimeFormatString</param>
        public static DateTime ToDateTime(this string value)
        {
            var regex = new Regex(Constants.DateTimeFormatStringRegExp);

            var match = regex.Match(value);

            // A string of the wrong shape is reported as FsgsException. This includes an offset
            // such as "-03:00", because the optional offset group accepts only "+".
            if(!match.Success)
            {
                throw new FsgsException(string.Format(LANBEREL.Resources.Fsgs.Text.ErrDateFormat, value));
            }
                
            try
            {
                // The offset group is matched but not used, and the result is built from the six
                // fields as local time. Text with month 13 or hour 25 passes the regex but fails
                // in the DateTime constructor, and the catch rewraps that failure as
                // FsgsException.
                return new DateTime(int.Parse(match.Groups["year"].Value), int.Parse(match.Groups["month"].Value),
                    int.Parse(match.Groups["day"].Value), int.Parse(match.Groups["hour"].Value),
                    int.Parse(match.Groups["min"].Value),int.Parse(match.Groups["sec"].Value),
                    DateTimeKind.Local);
            }
            catch (Exception e)
            {
                throw new FsgsException(
                    string.Format(LANBEREL.Resources.Fsgs.Text.ErrDateFormat, value), e);
            }
        }
        /// <summary>
        /// Возвращает байт-код по типу обмена
        /// </summary>
        public static byte GetCode(this ExchangeType value)
        {
            // The enum's underlying value is used directly as the byte code.
            return (byte)value;
        }

        /// <summary>
        /// Возвращает байт-код для транзакции на основе типов типа обмена и типа транлзакции
        /// </summary>
        public static byte GetCode(this TransactionType value, ExchangeType exchangeType)
        {
            // Reads the TransactionCodeAttribute entries on the enum field named by the value,
            // using reflection.
            var transactionCodes = (TransactionCodeAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(TransactionCodeAttribute), false);
            if(transactionCodes == null || transactionCodes.Length == 0)
            {
                throw new FsgsException(value + " has no TransactionCodeAttribute.");
            }
            // An attribute bound to this exchange type wins; otherwise one marked
            // ForAllExchangeTypes is used, and if neither exists the method throws.
            var transactionCode = transactionCodes.FirstOrDefault(a => a.ExchangeType == exchangeType)
                ?? transactionCodes.FirstOrDefault(a => a.ForAllExchangeTypes);
            if (transactionCode == null)
            {
                throw new FsgsException(value + " has no TransactionCodeAttribute for exchangeType " + exchangeType);
            }
            return transactionCode.Code;
        }
    }
}
