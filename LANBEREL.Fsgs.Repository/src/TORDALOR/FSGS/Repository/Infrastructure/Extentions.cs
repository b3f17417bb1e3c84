/*
 * Converts between the package format's text forms and .NET values: GUIDs to compact lower-case
 * hex and back, dates through a shared format string and regex, and enum members to byte codes.
 * The transaction code is read by reflection from attributes on the enum field and chosen
 * according to the exchange type.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.DAL.Attributes;
using LANBEREL.Fsgs.Repository.Infrastructure;
using LANBEREL.Fsgs.Repository.Utility;

namespace TORDALOR.FSGS.Repository.Infrastructure
{
	public static class Extentions
	{
		/// <summary>
		/// The default Guid text has hyphens, so removing them and lower-casing gives 32 lower-case
		/// hex digits.
		/// </summary>
		public static string ToFsgsUuid(this Guid guid)
		{
			return guid.ToString()
			           .Replace("-", "")
			           .ToLower();
		}

		/// <summary>
		/// The Guid constructor accepts the 32-digit form without hyphens, so this reverses
		/// ToFsgsUuid.
		/// </summary>
		public static Guid FsgsIdToGuid(this string guid)
		{
			return new Guid(guid);
		}

		public static string ToDateTimeString(this DateTime value)
		{
			return value.ToString(Constants.DateTimeFormatString);
		}

		/// <summary>
		/// The regex must supply the named groups year, month, day, hour, min and sec. Text that
		/// does not match throws before any parsing. Parts that match but are out of range, such as
		/// month 13, make the DateTime constructor throw; that error is wrapped with the same
		/// message.
		/// </summary>
		public static DateTime ToDateTime(this string value)
		{
			var dateTimeRegEx = new Regex(Constants.DateTimeFormatStringRegExp);
			var dateTimeMatch = dateTimeRegEx.Match(value);
			if (!dateTimeMatch.Success)
			{
				throw new FsgsException(string.Format(Resources.ErrDateFormat, value));
			}

			try
			{
				var resultDate = new DateTime(Int32.Parse(dateTimeMatch.Groups["year"].Value),
					Int32.Parse(dateTimeMatch.Groups["month"].Value),
					Int32.Parse(dateTimeMatch.Groups["day"].Value),
					Int32.Parse(dateTimeMatch.Groups["hour"].Value),
					Int32.Parse(dateTimeMatch.Groups["min"].Value),
					Int32.Parse(dateTimeMatch.Groups["sec"].Value), DateTimeKind.Local);

				return resultDate;
			}
			catch (Exception e)
			{
				throw new FsgsException(string.Format(Resources.ErrDateFormat, value), e);
			}
		}

		public static byte GetCode(this ExchangeType value)
		{
			return (byte) value;
		}

		/// <summary>
		/// One enum field may carry several attributes. An attribute for this exact exchange type
		/// wins over one marked for all exchange types. If neither is found, or the field has no
		/// attributes at all, the method throws.
		/// </summary>
		public static byte GetCode(this TransactionType value, ExchangeType exchangeType)
		{
			var attributes =
				(TransactionCodeAttribute[])
					value.GetType().GetField(value.ToString(), System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
					     .GetCustomAttributes(typeof (TransactionCodeAttribute), false);

			if (attributes == null || attributes.Length == 0)
			{
				throw new FsgsException(value + " has no TransactionCodeAttribute.");
			}

			var transactionCode = attributes.FirstOrDefault(a => a.ExchangeType == exchangeType) ?? attributes.FirstOrDefault(a => a.ForAllExchangeTypes);
			if (transactionCode == null)
			{
				throw new FsgsException(value + " has no TransactionCodeAttribute for exchangeType " + exchangeType);
			}
			return transactionCode.Code;
		}
	}
}
