using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Properties;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Pfr.Transport
{
	/// <summary>
	/// Вспомогательные функции для обмена
	/// </summary>
	public static class MiscUtil
	{
		/// <summary>
		/// Регулярное выражение для проверки формата GUID в пакете
		/// </summary>
		private static readonly Regex GuidPattern = new Regex("^[0-9a-f]{32}$", RegexOptions.Compiled);

		/// <summary>
		/// Получает строковое представление GUID как требуется для обмена с ПФР
		/// </summary>
		/// <param name="guid"></param>
		/// <returns></returns>
		public static string ToPFRString(this Guid guid)
		{
			// Default "D" format without dashes, lowercased: 32 hex digits, which is the form
			// GuidPattern accepts back.
			return guid.ToString().Replace("-", string.Empty).ToLower();
		}

		/// <summary>
		/// Конвертирует строковое представление GUID как поставляемое ПФР в GUID.
		/// </summary>
		/// <param name="guid">Строковое представление GUID.</param>
		/// <returns>Объект Guid.</returns>
		public static Guid ToPRFGuid(this string guid)
		{
			if (guid == null)
				throw new ArgumentNullException("guid");

			// Only 32 lowercase hex digits pass, so dashed, braced or uppercase GUIDs are rejected
			// here although the Guid constructor would accept them.
			if (!GuidPattern.IsMatch(guid))
				throw new PFRException(String.Format(PFRResource.ErrParsingGUID, guid));

			return new Guid(guid);
		}

		/// <summary>
		/// Возвращает строковое представление даты и времени на сервере ПФР
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static string ToPRFDateTimeString(this DateTime value)
		{
			return value.ToString(Constants.DateTimeFormatString);
		}

		public static string ToXmlDate(this DateTime value)
		{
			return value.ToString("yyyy-MM-dd");
		}

		/// <summary>
		/// Конвертирует строку в DateTime.
		/// </summary>
		/// <param name="value">Строка с датой и временем</param>
		/// <returns></returns>
		public static DateTime ToPFRDateTime(this string value)
		{
			// The pattern must define the named groups year, month, day, hour, min and sec used
			// below.
			var regex = new Regex(Constants.DateTimeFormatStringRegExp);
			var match = regex.Match(value);

			if (!match.Success)
				throw new PFRException(String.Format(PFRResource.ErrPFRDateFormat, value));

			// A string that matches but holds an impossible date (month 13, day 31 of a 30-day
			// month) fails in the DateTime constructor and is rethrown with the same message.
			try
			{
				// The result is marked Local; no time zone offset is read from the string.
				return new DateTime(int.Parse(match.Groups["year"].Value), int.Parse(match.Groups["month"].Value), int.Parse(match.Groups["day"].Value),
					int.Parse(match.Groups["hour"].Value), int.Parse(match.Groups["min"].Value), int.Parse(match.Groups["sec"].Value), DateTimeKind.Local);
			}
			catch (Exception ex)
			{
				throw new PFRException(String.Format(PFRResource.ErrPFRDateFormat, value), ex);
			}
		}

		public static byte[] XmlToByteArray<T>(T inMemoryXml) where T : class
		{
			if (inMemoryXml == null)
				throw new ArgumentNullException("inMemoryXml");

			using (var stream = new MemoryStream())
			{
				var writer = XmlWriter.Create(stream, new XmlWriterSettings
				{
					Encoding = Encodings.Windows1251,
					Indent = true,
					IndentChars = "   ",
					NewLineHandling = NewLineHandling.Replace,
					NewLineChars = Environment.NewLine
				});

				var serializer = new XmlSerializer(typeof(T));
				var ns = new XmlSerializerNamespaces();
				// An empty prefix mapped to an empty namespace stops the serializer adding the xsi
				// and xsd declarations to the root.
				ns.Add(string.Empty, string.Empty);
				serializer.Serialize(writer, inMemoryXml, ns);

				// The XmlWriter is never flushed or disposed, so its buffered output may not yet
				// be in the stream when ToArray runs.
				stream.Flush();
				return stream.ToArray();
			}
		}

		/// <summary>
		/// Конвертирует объект IPackageFile в объект XML
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="file"></param>
		/// <returns></returns>
		public static T PackageFileToXml<T>(this IPackageFile file) where T : class
		{
			if (file == null)
				return null;

			// A missing file yields null, but a present file without content is an error.
			if (!file.HaveContent)
				throw new PFRException(string.Format(PFRResource.ErrFileHasNoContent, file.Name));

			using (var stream = new MemoryStream(file.Content))
			{
				var reader = XmlReader.Create(stream);
				var serializer = new XmlSerializer(typeof(T));
				return (T)serializer.Deserialize(reader);
			}
		}

		public static T DeserializeXml<T>(Stream s) where T : class
		{
			if (s == null)
				return null;

			var reader = XmlReader.Create(s);
			var serializer = new XmlSerializer(typeof(T));
			return (T)serializer.Deserialize(reader);
		}

		/// <summary>
		/// Проверяет регистрационный номер плательщика страховых взносов
		/// </summary>
		/// <param name="number">Строка, содержащая регистрационный номер плательщика страховых взносов для проверки</param>
		/// <returns>Истина если передан номер корректного формата</returns>
		public static bool CheckClientRegistrationNumber(string number)
		{
			if (number == null)
				return false;

			number = CleanPFRRegNumber(number);

			ulong value;
			// After cleaning, only 12 or 13 digits pass; ulong.TryParse also rejects signs and
			// non-digits. Example: "041-000-000-0000" becomes "0410000000000", 13 digits.
			if ((number.Length != 12 && number.Length != 13) || !ulong.TryParse(number, out value))
				return false;

            // A 13-digit number is accepted only with the "041" prefix; 12-digit numbers have no
            // prefix rule.
            if (number.Length == 13 && !number.StartsWith("041"))
               return false;

			return true;
		}

		/// <summary>
		/// Убирает символы пробелов и символы '-' из строки с рег. номером ПФР.
		/// </summary>
		/// <param name="number"></param>
		/// <returns></returns>
		public static string CleanPFRRegNumber(string number)
		{
			// Null and empty input are returned unchanged, so CheckClientRegistrationNumber's
			// length check handles them.
			if (number.IsNullEmpty())
				return number;

			return number.ReplaceByRegEx(@"[\s-]", string.Empty);
		}

		/// <summary>
		/// Сформировать текст ошибки от сепаратора для возврата с сервера
		/// </summary>
		/// <param name="docFlowID"></param>
		/// <param name="error"></param>
		/// <returns></returns>
		public static string MakeServerError(Guid docFlowID, string error)
		{
			// Produces the layout ParseServerError reads: the GUID in exchange form on the first
			// line, then the error text.
			return docFlowID.ToPFRString() + Environment.NewLine + error;
		}

		/// <summary>
		/// Распарсить строку ошибки, полученную с сервера
		/// </summary>
		/// <param name="serverError"></param>
		/// <param name="docFlowID"></param>
		/// <param name="error"></param>
		/// <returns></returns>
		public static bool ParseServerError(string serverError, out string docFlowID, out string error)
		{
			docFlowID = error = null;
			// Empty lines are dropped, so blank lines inside the error text are lost when it is
			// joined again.
			var arr = serverError.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
			// At least two lines are needed, the identifier plus some text; otherwise parsing
			// fails.
			if (arr.Length <= 1)
				return false;

			docFlowID = arr[0];
			if (!GuidPattern.IsMatch(docFlowID))
				return false;

			error = String.Join(Environment.NewLine, arr.Skip(1).ToArray());
			return true;
		}

		/// <summary>
		/// Конвертировать строку в версию пакета
		/// </summary>
		/// <param name="version"></param>
		/// <returns></returns>
		public static PackageVersion GetPackageVersion(string version)
		{
			if (string.IsNullOrEmpty(version))
				throw new ArgumentNullException("version");

			// "1.1" is deliberately mapped to v1_0, so it is matched before the v1_1 description
			// check.
			if (version == PackageVersion.Ver_1_0.ToDescription() || version == "1.1")
				return PackageVersion.Ver_1_0;

			if (version == PackageVersion.Ver_1_2.ToDescription())
				return PackageVersion.Ver_1_2;

			throw new NotSupportedException("Package version \"" + version + "\" is not supported");
		}
	}
}
