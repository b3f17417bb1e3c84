/*
 * Reads the identifying header of a report XML document. It takes the root report element's code,
 * form, version, shifr, year and period attributes, plus the name/value pairs of the item elements
 * under title. Both constructors end in LoadFromXmlReader; the stream one wraps the stream in a
 * reader first. A missing or unparsable required value stops construction with a FormatException.
 * Afterwards GetIdentifier and TryGetTitleFieldValue read the stored title dictionary: the first
 * checks the value as an OKPO and returns it padded, the second returns it raw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Draveno.Cyrovel.Velbevo.Reports.Reports
{
    public class WsrReportId
    {
        public long Code { get; private set; }
        public string Shifr { get; private set; }
        public string Version { get; private set; }
        public int Year { get; private set; }
        public int Period { get; private set; }
        public int Idf { get; private set; }

        /// <summary>
        /// These record whether the year and period attributes were present and non-empty. They
        /// stay false only when the EmptyPeriodNumberAllowed condition let a blank attribute
        /// through, and in that case Year or Period holds 0.
        /// </summary>
        private bool _isFieldYearNotNullOrEmpty { get; set; }
        private bool _isFieldPeriodNotNullOrEmpty { get; set; }
        /// <summary>
        /// True only when both attributes were given. Without EmptyPeriodNumberAllowed a blank
        /// attribute throws, so an object built without that condition always reports true.
        /// </summary>
        public bool HasPeriod { get { return _isFieldPeriodNotNullOrEmpty && _isFieldYearNotNullOrEmpty; } }

        /// <summary>
        /// Хранение анкеты в виде словаря титульных полей
        /// ключи - имя поля;
        /// значения - значения в анкете
        /// </summary>
        private Dictionary<string, string> _title = new Dictionary<string, string>();

        /// <summary>
        /// Создает заголовок из стрима. Осуществляет проверку основных данных заголовка.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="conditions"> Набор допущений, позволяющих обработать заголовок с отклонениями (период может быть не задано) </param>
        /// <exception cref="System.FormatException">Ловит исключения, возникшие в процессе обработки заголовка.</exception>
        public WsrReportId(Stream stream, WsrReportIdCheckConditions conditions = WsrReportIdCheckConditions.None)
        {
            LoadFromStream(stream, conditions);
        }

        /// <summary>
        /// Создает заголовок из ридера. Осуществляет проверку основных данных заголовка.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="conditions"></param>
        /// <exception cref="System.FormatException">Ловит исключения, возникшие в процессе обработки заголовка.</exception>
        public WsrReportId(XmlReader reader, WsrReportIdCheckConditions conditions = WsrReportIdCheckConditions.None)
        {
            LoadFromXmlReader(reader, conditions);
        }

        #region Parsing from Stream

        private void LoadFromStream(Stream stream,
            WsrReportIdCheckConditions conditions = WsrReportIdCheckConditions.None)
        {
            // The reader made here is disposed when loading ends; with default XmlReader settings
            // this does not close the caller's stream.
            using (var reader = XmlReader.Create(stream))
                LoadFromXmlReader(reader, conditions);
        }

        private void LoadFromXmlReader(XmlReader reader,
            WsrReportIdCheckConditions conditions = WsrReportIdCheckConditions.None)
        {
            // MoveToContent skips the declaration, comments and whitespace so that Name is the
            // root element; any root other than report falls to the default branch and throws.
            reader.MoveToContent();
            var tagName = reader.Name;
            switch (tagName)
            {
                case "report":
                    {
                        // code must be present and parse as a long, and form below is required in
                        // the same way; version and shifr are taken as they are and are null when
                        // absent.
                        var codeString = reader.GetAttribute("code");
                        if (string.IsNullOrEmpty(codeString))
                        {
                            throw new FormatException("Не задан атрибут code");
                        }

                        long code;
                        if (!long.TryParse(codeString, out code))
                        {
                            throw new FormatException("Некорректное значение атрибута code: " + codeString);
                        }
                        this.Code = code;

                        this.Version = reader.GetAttribute("version");
                        this.Shifr = reader.GetAttribute("shifr");

                        var idfString = reader.GetAttribute("form");
                        if (string.IsNullOrEmpty(idfString))
                        {
                            throw new FormatException("Не задан атрибут form");
                        }

                        int idf;
                        if (!int.TryParse(idfString, out idf))
                        {
                            throw new FormatException("Некорректное значение атрибута form: " + idfString);
                        }
                        this.Idf = idf;

                        var yearString = reader.GetAttribute("year");
                        int year = 0;
                        if (string.IsNullOrEmpty(yearString))
                        {
                            // conditions is a flag set, so this bitwise test asks whether
                            // EmptyPeriodNumberAllowed is among the chosen flags. The same flag
                            // governs both the year and the period attribute, and a blank year is
                            // then stored as 0.
                            if ((conditions & WsrReportIdCheckConditions.EmptyPeriodNumberAllowed) <= 0)
                            {
                                throw new FormatException("Не задан атрибут year");
                            }
                            _isFieldYearNotNullOrEmpty = false;
                        }
                        else
                        {
                            _isFieldYearNotNullOrEmpty = true;
                            if (!int.TryParse(yearString, out year))
                            {
                                throw new FormatException("Некорректное значение атрибута year: " + yearString);
                            }
                        }
                        this.Year = year;

                        // Same pattern as year: a blank value becomes 0 when allowed, but a
                        // present value that is not an integer always throws, whatever the
                        // conditions.
                        var periodString = reader.GetAttribute("period");
                        int period = 0;
                        if (string.IsNullOrEmpty(periodString))
                        {
                            if ((conditions & WsrReportIdCheckConditions.EmptyPeriodNumberAllowed) <= 0)
                            {
                                throw new FormatException("Не задан атрибут period");
                            }
                            _isFieldPeriodNotNullOrEmpty = false;
                        }
                        else
                        {
                            _isFieldPeriodNotNullOrEmpty = true;
                            if (!int.TryParse(periodString, out period))
                            {
                                throw new FormatException("Некорректное значение атрибута period: " + periodString);
                            }
                        }
                        this.Period = period;

                        // The reader moves into title and then to its first item, so a report
                        // without title or without any item is rejected. The root attributes must
                        // be read before this point, because the reader has moved on.
                        if (!reader.ReadToDescendant("title"))
                        {
                            throw new FormatException("В отчёте должен быть указан раздел титульных полей");
                        }
                        if (!reader.ReadToDescendant("item"))
                        {
                            throw new FormatException("В отчёте должно быть указано хотя бы одно титульное поле");
                        }
                        // Walks the sibling item elements. Items without a name are skipped, and
                        // for a repeated name only the first value is kept. A missing value
                        // attribute is stored as null.
                        do
                        {
                            var fieldName = reader.GetAttribute("name");
                            if (!string.IsNullOrEmpty(fieldName))
                            {
                                if (!_title.ContainsKey(fieldName))
                                {
                                    _title.Add(fieldName, reader.GetAttribute("value"));
                                }
                            }
                        } while (reader.ReadToNextSibling("item"));

                        return;
                    }
                default:
                    {
                        throw new FormatException(String.Format("Неизвестный корневой XML-элемент '{0}'", reader.Name));
                    }
            }
        }

        #endregion

        /// <summary>
        /// Requires the field to exist and hold a non-empty value of one to fourteen digits.
        /// Okpo.TryParse then pads it with zeros, so a stored "12345" comes back as "00012345".
        /// Each failure throws a FormatException naming the field.
        /// </summary>
        public string GetIdentifier(string titleField)
        {
            if (!_title.ContainsKey(titleField))
                throw new FormatException("В отчете нет титульного поля " + titleField);

            string strOkpo = _title[titleField];
            if (string.IsNullOrEmpty(strOkpo))
                throw new FormatException("Не задано значение титульного поля " + titleField);

            string okpo;
            if (!Okpo.TryParse(strOkpo, out okpo))
                throw new FormatException(string.Format("Некорректное значение титульного поля {0}: {1}", titleField, strOkpo));

            return okpo;
        }

        /// <summary>
        /// Checks only presence. It returns false, leaving identifier as an empty string, when the
        /// field is absent or its value is null or empty. Otherwise it returns the raw value with
        /// no digit check or padding.
        /// </summary>
        public bool TryGetTitleFieldValue(string titleField, out string identifier)
        {
            identifier = string.Empty;
            if (!_title.ContainsKey(titleField))
                return false;

            string strOkpo = _title[titleField];
            if (string.IsNullOrEmpty(strOkpo))
                return false;

            identifier = strOkpo;
            return true;
        }
    }
}
