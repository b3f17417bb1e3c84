using Draveno.Cyrovel.Velbevo.Reports.Templates;
using Draveno.Cyrovel.Velbevo.Reports.Validation.Reports;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;

namespace Draveno.Cyrovel.Velbevo.Reports
{
    /// <summary>
    /// Представляет строку секции отчёта-ЭВФ.
    /// </summary>
    /// <remarks>
    /// Класс доступен только для чтения данных. Для того, чтобы получить экземпляр данного класса, нужно загрузить отчёт-ЭВФ, используя класс <see cref="WsrReport"/> и получить нужные секции с помощью свойства <see cref="WsrReport.Sections"/>.
    /// </remarks>
    public class WsrSectionRow
    {
        #region Константы XML
        /// <summary>
        /// Имя атрибута для сохранения/загрузки кода строки.
        /// </summary>
        internal const String _XML_CODE_ATTRIBUTE_NAME = "code";

        /// <summary>
        /// Имя тэга XML для сохранения/загрузки строки.
        /// </summary>
        internal const String _XML_ELEMENT_NAME = "row";
        /// <summary>
        /// Prefix for the per-index name attribute; WriteSpecificValue writes index 8 as attribute
        /// "n8".
        /// </summary>
        internal const String _XML_SPECIFIC_NAME_PREFIX = "n";
        /// <summary>
        /// Name of the row-level attribute holding the caption built by GetCaptionForMultiLine.
        /// </summary>
        internal const String _XML_SPECIFIC_CAPTION_PREFIX = "caption";
        #endregion

        #region Поля
        /// <summary>
        /// Код строки.
        /// </summary>
        private readonly Int32 _code;

        /// <summary>
        /// Количество специфических колонок/полей.
        /// </summary>
        private readonly Int32 _specificsCount;

        /// <summary>
        /// Родительская секция отчёта.
        /// </summary>
        private readonly WsrSection _ownerSection;

        /// <summary>
        /// Шаблонная строка отчёта.
        /// </summary>
        private readonly WsrtSectionRow _templateRow;

        /// <summary>
        /// Колонки строки отчёта.
        /// </summary>
        private readonly WsrSectionColList _cols;

        /// <summary>
        /// Колонки специфических полей строки по их индексу.
        /// </summary>
        private readonly SortedList<Int32, WsrSectionCol> _specifics = new SortedList<Int32, WsrSectionCol>();
        #endregion

        // <summary>
        // Создаёт новый экземпляр строки секции.
        // </summary>
        // <remarks>
        // Данный конструктор вызывается WsrSection.
        // Дополнительные колонки, определённые для строки отчёта в шаблоне и отсутствующие в его данных, будут добавлены в создаваемую строку (<see cref="Cols"/>).
        // </remarks>
        // <exception cref="ArgumentNullException"><paramref name="ownerSection" /> не задан (null) или <paramref name="templateRow" /> не задан (null).</exception>
        // <exception cref="ArgumentException">У <paramref name="templateRow"/> не задан код строки. <paramref name="ownerSection"/> имеет шаблон, который отличается от указанного в <paramref name="templateRow"/>.</exception>
        internal WsrSectionRow(WsrSection ownerSection, WsrtSectionRow templateRow)
        {
            if (ownerSection == null)
                throw new ArgumentNullException (nameof(ownerSection), "Не передана родительская секция отчёта");

            if (templateRow == null)
                throw new ArgumentNullException (nameof(templateRow), "Не передан шаблон строки");

            // Проверка связi шаблона строки с шаблоном секции
            if (ownerSection.TemplateSection != templateRow.OwnerSection)
                throw new ArgumentException ("Шаблон строки задан в шаблоне секции, отличном от шаблона родительской секции");

            // Checked after the section match, so a row with no code is refused even when it
            // belongs to the right section; Code and the row list both key on this value.
            if (!templateRow.Code.HasValue)
                throw new ArgumentException ("Шаблон строки не задаёт код строки", nameof(templateRow));

            _ownerSection = ownerSection;
            _templateRow = templateRow;
            // With a template the specifics count always comes from it, never from the data.
            _specificsCount = templateRow.SpecificColumnCount;
            _code = templateRow.Code.Value;

            // Создание пустого списка колонок (все колонки м. создадут ниже по списку шаблонных колонок)
            _cols = new WsrSectionColList (this);

            // Ищем атрибуты колонок и записываем их в список
            foreach (var col in _cols)
            {
                // Index 0 or below marks an ordinary column; only positive indexes go into the
                // specifics list. A repeated index throws from SortedList.Add.
                if (col.SpecificIndex > 0)
                    _specifics.Add (col.SpecificIndex, col);
            }
        }

        // <summary>
        // Создаёт новый экземпляр строки секции и загружает его значения из указанных данных
        // </summary>
        // <param name="ownerSection">Родительская секция отчёта.</param>
        // <param name="templateRow">Шаблонная строка отчета.</param>
        // <param name="reader">Поток, из которого считываются данные.</param>
        // <exception cref="ArgumentNullException"><paramref name="ownerSection" /> не задан (null) или <paramref name="reader" /> не задан (null).</exception>
        // <exception cref="ArgumentException">В <paramref name="reader"/> отсутствуют данные для загрузки. <paramref name="ownerSection"/> имеет шаблон, который отличается от указанного в <paramref name="templateRow"/>. У <paramref name="templateRow"/> не задан код строки.</exception>
        // <exception cref="ArgumentException">Код строки, указанный в <paramref name="reader"/>, не совпадает с кодом строки в шаблоне.</exception>
        internal WsrSectionRow(WsrSection ownerSection, WsrtSectionRow templateRow, XmlReader reader)
        {
            if (ownerSection == null)
                throw new ArgumentNullException(nameof(ownerSection), "Не передана родительская секция отчёта");

            if (reader == null)
                throw new ArgumentNullException(nameof(reader), "Не переданы данные для загрузки");

            // Проверка связи шаблона строки с шаблоном секции
            if (templateRow != null)
            {
                // A template row is only accepted when the section has a template of its own to
                // compare it with.
                if (ownerSection.TemplateSection == null)
                    throw new ArgumentException("Отсутствует обязательная привязка строки отчёта-ЭВФ к соответствующему шаблону секции отчёта-ЭВФ");
                if (ownerSection.TemplateSection != templateRow.OwnerSection)
                    throw new ArgumentException("Шаблон строки задан в шаблоне секции, отличном от шаблона родительской секции");
                if (!templateRow.Code.HasValue)
                    throw new ArgumentException("Шаблон строки не задаёт код строки", nameof(templateRow));
            }

            _ownerSection = ownerSection;
            _templateRow = templateRow;

            // Определяем код строки из данных
            var sectionRowCode = (reader.GetAttribute(_XML_CODE_ATTRIBUTE_NAME) ?? String.Empty).Trim();
            if (sectionRowCode == String.Empty)
                throw new ArgumentException("Данные для загрузки строки не содержат кода строки");
            // The code must parse as Int32, so a value such as "12a" or one beyond Int32 range is
            // refused here.
            if (!Int32.TryParse(sectionRowCode, out _code))
                throw new ArgumentException("У данных, переданных для загрузки, значение атрибута @code не является числом: " + sectionRowCode);

            if (templateRow != null)
            {
                if (_code != templateRow.Code.Value)
                    throw new ArgumentException("Код строки в данных для загрузки отличается от кода строки шаблона");

                // The count comes from the template; without a template it is set after the
                // columns load, from the number of specific columns actually found.
                _specificsCount = templateRow.SpecificColumnCount;
                _code = templateRow.Code.Value;
            }

            // Загрузка колонок, значения которых приходят в данных
            _cols = new WsrSectionColList (this, reader);

            // Ищем атрибуты колонок и записываем их в список (после определения количества колонок в атрибутах можно определить значимые колонки отсутствующие в атрибутах)
            foreach (var col in _cols)
            {
                if (col.SpecificIndex > 0)
                    _specifics.Add (col.SpecificIndex, col);
            }

            // Особенные действия, если строка загружается из отчёта без привязанного шаблона
            if (templateRow == null)
                _specificsCount = _specifics.Count;
        }

        #region Открытые свойства
        /// <summary>
        /// Код строки в секции отчёта.
        /// </summary>
        public Int32 Code { get { return _code; } }

        /// <summary>
        /// Количество специфических колонок/полей.
        /// </summary>
        /// <remarks>
        /// Количество специфических колонок/полей может совпадать с количеством колонок в шаблоне или быть меньше, если количество колонок в шаблоне «плавающее» (т.е. определяется отчётом).
        /// </remarks>
        public Int32 SpecificsCount { get { return _specificsCount; } }

        /// <summary>
        /// Колонки строки отчёта.
        /// </summary>
        public WsrSectionColList Cols { get { return _cols; } }

        /// <summary>
        /// Родительский отчёт.
        /// </summary>
        public WsrReport OwnerReport { get { return _ownerSection.OwnerReport; } }

        /// <summary>
        /// Родительская секция отчёта.
        /// </summary>
        public WsrSection OwnerSection { get { return _ownerSection; } }

        /// <summary>
        /// Шаблонная строка отчёта.
        /// </summary>
        public WsrtSectionRow TemplateRow { get { return _templateRow; } }

        /// <summary>
        /// Является ли текущая строка множественной строкой секции отчёта.
        /// </summary>
        /// <remarks>
        /// Множественной является строка, соответствующая множественной строке шаблона <see cref="TemplateRow"/>. Одинарной является строка без шаблона.
        /// </remarks>
        public Boolean IsMultiline
        {
            get
            {
                // A row without a template always counts as single, so MultilineSeqNo and Remove
                // refuse it.
                if (_templateRow == null)
                    return false;
                else
                    return _templateRow.RowType == WsrtSectionRowType.MultipleInput;
            }
        }

        // <summary>
        // Возвращает порядковый номер данной строки среди множественных строк с одинаковым кодом.
        // </summary>
        /// <private/>
        public Int32 MultilineSeqNo
        {
            get
            {
                if (!IsMultiline)
                    throw new InvalidOperationException("Номер строки в списке множественных строк с одинаковым кодом доступен только для множественных строк");

                // Position is found by reference among rows sharing this code, in insertion order.
                // If the row is no longer in the list the result equals the array length.
                var rows = OwnerSection.Rows.GetByCode(Code);
                Int32 i = 0;
                // Linear search: the cost grows with the number of rows that share a code, and
                // Address and FriendlyAddress call this each time.
                for (; i < rows.Length && this != rows[i]; i++)
                { }
                return i;
            }
        }

        /// <summary>
        /// Адрес строки отчёта, определяющий однозначное положение строки в отчёте. Также можно использовать для выполнения разыменования строки через свойство <see cref="WsrSection.Rows"/>.
        /// </summary>
        public String Address
        {
            get
            {
                var address = new StringBuilder();

                // Формирование части адреса: структура.секция.строка (Идентификатор=Значение)
                address.AppendFormat("[{0}][{1}][*]", _ownerSection.Code, _code);

                // При необходимости формирование частей адреса: колонка, индекс
                if (IsMultiline)
                    address.AppendFormat("[][{0}]", MultilineSeqNo);

                return address.ToString();
            }
        }

        // <summary>
        // Адрес строки отчёта, содержащий дополнительные свойства и определяющий однозначное положение строки в отчёте. Может служить для поиска ошибочных строк.
        // </summary>
        /// <private/>
        public String FriendlyAddress
        {
            get
            {
                var address = new StringBuilder();

                // Формирование части адреса: Раздел, Код строки
                address.AppendFormat(" Раздел: {0}, Строка: {1}", _ownerSection.Code, _code);

                // При необходимости формирование части адреса: индекс
                if (IsMultiline)
                    address.AppendFormat(", Индекс строки {0}", (MultilineSeqNo + 1));

                return address.ToString();
            }
        }

        // <summary>
        // Получение полного кода таблицы
        // </summary>
        /// <private/>
        public String FullCode
        {
            // Calls TemplateRow.RowType with no null check, so a row loaded without a template
            // fails here.
            get
            {
                var result = new StringBuilder();
                result.Append(_code.ToString(CultureInfo.InvariantCulture));

                // Атрибут rowNumber сжимается ( = удаляются пустые специфические граф колонки)
                // В одинарных строках - колонок всегда столько сколько  граф в шаблоне => неудаляемые пустые колонки в конце
                // В множественных строках - кол-во колонок определяется переденным в них значениями и элемент системы заполнения может удалять "пустые" добавленные колонки
                if (TemplateRow.RowType == WsrtSectionRowType.SingleInput)
                {
                    var columns = OwnerSection.TemplateSection.Columns.GetSpecificColumns();
                    var sb = new StringBuilder();
                    Boolean needAppend = false;
                    foreach (var templColumn in columns)
                    {
                        if (templColumn != null)
                        {
                            WsrtSectionColumnDefaultCell templColumnDefCell = TemplateRow.Cells.GetByCode(templColumn.Code);

                            // A cell with no default of its own falls back to its column's default
                            // cell.
                            if (templColumnDefCell != null  && templColumnDefCell.DefaultValue == null)
                                templColumnDefCell = templColumnDefCell.Column.DefaultCell;

                            var colValue = Cols.ContainsCode(templColumn.Code)
                                         ? Cols.GetByCode(templColumn.Code).Value
                                         : templColumnDefCell != null
                                             ? templColumnDefCell.DefaultValue
                                             : null;

                            // The comma is added for every template column, even an empty one, so
                            // positions stay aligned with the template.
                            sb.Append(",");

                            if (!String.IsNullOrEmpty(colValue))
                            {
                                sb.Append(colValue);
                                needAppend = true;
                            }
                        }
                    }

                    if (needAppend)
                        result.Append(sb);
                }
                else if (_cols != null && _cols.Count != 0)
                {
                    Int32 maxSpecificIndex = 0;
                    SortedList<Int32, String> spValues = new SortedList<Int32, String>();
                    foreach (var col in _cols)
                    {
                        if (col.SpecificIndex > 0)
                        {
                            spValues.Add(col.SpecificIndex, col.Value);
                            if (maxSpecificIndex < col.SpecificIndex)
                                maxSpecificIndex = col.SpecificIndex;
                        }
                    }
                    if (maxSpecificIndex != 0)
                    {
                        // For a multiline row with specific indexes 1 and 3 holding "a" and "c",
                        // the result is "code,a,,c". Index 2 is missing but still keeps its comma.
                        for (int i = 1; i <= maxSpecificIndex; i++)
                        {
                            result.Append(",");
                            if (spValues.ContainsKey(i) && !String.IsNullOrEmpty(spValues[i]))
                                result.Append(spValues[i]);
                        }
                    }
                }
                return result.ToString();
            }
        }

        #endregion

        #region Уведомление об изменении значений

        // <summary>
        // Событие, оповещающее об измении одного из значений строки.
        // </summary>
        /// <private/>
        public event ValueChangedEventHandler ValueChanged;

        // <summary>
        // Вызывает события <see cref="ValueChanged"/> всех родиетльских объектов отчёта-ЭВФ, в которые переданы аргументы.
        // </summary>
        // <param name="sender">Объект, непосредственно генерирующий событие.</param>
        // <param name="ea">Аргументы события.</param>
        /// <private/>
        internal void NotifyValueChanged (Object sender, ValueChangedEventArgs ea)
        {
            // The row's own handlers run first, then the event goes up to the section.
            ValueChanged?.Invoke (sender, ea);

            _ownerSection.NotifyValueChanged (sender, ea);
        }

        #endregion

        #region Отфильтровка справочников (из списков результатов запросов)
        /// <summary>
        /// Получение отфильтрованного словаря на основании его мастер колонок
        /// </summary>
        /// <remarks>
        /// Метод возвращает словарь, отфильтрованный по значениям его мастер-колонок(мастер-колонки конкретного словаря(во всех строках словарь может использовать разные подмножества мастер-колонок)
        /// Возвращает null, если словаря не существует(типо несуществующее кол-во)
        /// Возвращает словарь без фильтрации, если для него не указаны мастер колонки
        /// Возвращает null, если хоть одна из мастер колонок имеет не заданное значение
        /// Возвращает null, если отфильтрованный словарь пустой ( неудовлетворяет условиям фильтрации)
        /// </remarks>
        /// <param name="columnCode">код колонки</param>
        /// <returns>объект типа WsrtDictionary</returns>
        /// <private/>
        public WsrtDictionaryTermList FilterDictionary(String columnCode)
        {
            // Calls TemplateRow without a null check, so this needs a row bound to a template.
            var dictionary = TemplateRow.GetDictionary(columnCode);

            if (dictionary == null)
                return null;

            var masterColumns = TemplateRow.GetMasterColumns(columnCode);

            if (masterColumns == null)
                return dictionary.Terms;

            var filter = new WsrtDictionaryTermList();

            foreach (var templatecol in masterColumns)
            {
                var sectionCol = this.Cols.GetByCode(templatecol.Code);

                var masterDictionary = TemplateRow.GetDictionary(templatecol.Code);

                // Any master column with no value gives null and not a partial filter, so a
                // dependent list stays empty until every master is filled.
                if (sectionCol == null || String.IsNullOrEmpty(sectionCol.Value))
                    return null;

                // Looks up the term for the master's current value. A value missing from the
                // master dictionary also gives null.
                var term = masterDictionary.Terms[new WsrtTermId(sectionCol.Value)];

                if (term == null)
                    return null;

                filter.Add(term);

            }

            // The filter holds one term per master column, in the order GetMasterColumns returns
            // them.
            return dictionary.Filter(filter);
        }

        #endregion

        #region Работа со специфическими полями

        // <summary>
        // Выдаёт значения специфических полей строки.
        // </summary>
        /// <private/>
        public SpecificData[] GetSpecificsData()
        {
            // Keys come out in ascending index order because _specifics is a SortedList.
            return _specifics.Select (kvp => new SpecificData (kvp.Key, kvp.Value.Value)).ToArray ();
        }

        // <summary>
        // Выдаёт значение специфического поля строки.
        // </summary>
        // <param name="i">Индекс значения, которое нужно получить.</param>
        /// <private/>
        public String GetSpecific (Int32 i)
        {
            if (!_specifics.ContainsKey (i))
                return null;

            return _specifics[i].Value;
        }

        // <summary>
        // Выдаёт колонку отчёта-ЭВФ для специфического поля строки.
        // </summary>
        // <param name="i">Индекс значения, которое нужно получить.</param>
        /// <private/>
        public WsrSectionCol GetSpecificColumn(Int32 i)
        {
            if (!_specifics.ContainsKey(i))
                return null;

            return _specifics[i];
        }

        // <summary>
        // Выдаёт заголовок строки для множественной строки на основе ее содержимого
        // </summary>
        /// <private/>
        public String GetCaptionForMultiLine()
        {
            if (TemplateRow == null || TemplateRow.RowType != WsrtSectionRowType.MultipleInput)
                return String.Empty;
            var result = new StringBuilder();

            // Indexes run from 1 to SpecificsCount. An index with no column gives null from
            // GetSpecificColumn, and reading its Value would then fail.
            for (var i = 0; i < SpecificsCount; i++)
            {
                var directColumn = GetSpecificColumn(i + 1);
                if (!String.IsNullOrEmpty(directColumn.Value))
                {
                    // For values "A " and "B" the caption is "A, B": each part is trimmed, and
                    // empty values are skipped with no separator.
                    if (result.Length > 0)
                        result.Append(", ");
                    result.Append(directColumn.SpecificValue.Trim());
                }
            }

            return result.ToString();
        }
#endregion

#region Работа с XML

        /// <summary>
        /// Пустая ли строка (нет никаких значений)
        /// </summary>
        /// <private/>
        public Boolean IsEmpty {
            get
            {
                // Проверка наличия значений
                Boolean hasValue = false;

                foreach (var col in Cols)
                {
                    if (col.HasValue)
                    {
                        // Если колонка из множественной строки и совпадает со значением по умолчанию - то не считаем ее заполненной
                        if (TemplateRow != null
                         && TemplateRow.RowType == WsrtSectionRowType.MultipleInput
                         && col.TemplateColumn != null)
                        {
                            WsrtSectionColumnDefaultCell templCell = TemplateRow.Cells.GetByCode(col.Code);
                            // Same default lookup as FullCode: the cell's own default first, then
                            // its column's default cell.
                            if (templCell != null && templCell.DefaultValue == null)
                                templCell = templCell.Column.DefaultCell;
                            // In a multiline row a value equal to the template default does not
                            // count as filled, so a row holding only defaults is treated as empty
                            // and is not saved.
                            if (templCell != null && col.Value == templCell.DefaultValue)
                                continue;
                        }
                        hasValue = true;
                        break;
                    }
                }

                return !hasValue;
            }
        }

        // <summary>
        // Сохраняет значения строки и их параметры в указанный поток данных.
        // </summary>
        // <param name="writer">Поток, в который сохраняются данные.</param>
        // <param name="writeSpecificNames">Логическое значение того, нужно ли сохранять наименования специфических полей строк(только для специфических полей в заголовке секции с типом SectionAttribute.Usual)
        // (если переменная имеет значение false, то наименоания не сохраняются).
        /// <private/>
        internal void SaveToXml(XmlWriter writer, Boolean writeSpecificNames)
        {
            // Не записываем пустыю строку
            if (_cols == null || _cols.Count == 0 || IsEmpty)
                return;

            // Запись данных строки
            writer.WriteStartElement(_XML_ELEMENT_NAME); // <row>

            // ToString() with no culture is used here, while FullCode uses InvariantCulture.
            writer.WriteAttributeString(_XML_CODE_ATTRIBUTE_NAME, _code.ToString());

            if (writeSpecificNames && _specifics.Count > 0)
            {
                // Written only when names are requested and the row has specific columns. For a
                // single row GetCaptionForMultiLine returns an empty string, so the attribute is
                // written empty.
                writer.WriteAttributeString(_XML_SPECIFIC_CAPTION_PREFIX, GetCaptionForMultiLine());//запись заголовков строки(для заголовоков строк секций отчета-ЭВФ-присланных ВС)
            }

            // записываем значения специфических колонок (если они не записались по определению)
            foreach (var col in _specifics.Values)
            {
                if (col.HasValue && col.SpecificIndex > 0)
                    WriteSpecificValue(writer, writeSpecificNames, col.SpecificIndex, col.Value, col.SpecificValue);
            }

            // автодобавляем значения по умолчанию у значимых колонок строк
            // (это нужно сделать именно тут в момент записи (writer), после чтения всех значений в секции, а не при чтении секции, потому что считанные значения можно сохранить целиком без потерь тк фильтрация пустых атрибутов по умолчанию проходит при записи)
            if (_ownerSection != null
            && _templateRow != null
            && _ownerSection.TemplateSection != null
            && _ownerSection.TemplateSection.Columns != null)
            {
                // Defaults are added only when writing, so data that was read stays unchanged in
                // memory and empty defaults never reach the output.
                foreach (var templCol in _ownerSection.TemplateSection.Columns.GetSpecificColumns())
                {
                    if (templCol != null)
                    {
                        WsrtSectionColumnDefaultCell templCell = _templateRow.Cells.GetByCode(templCol.Code);
                        if (templCell != null && templCell.DefaultValue == null)
                            templCell = templCell.Column.DefaultCell;
                        if (templCell != null && !String.IsNullOrEmpty(templCell.DefaultValue))
                        {
                            // проверяем (что не найдено уже записанное значение)
                            Boolean colWrited = false;
                            foreach (var section in _specifics.Values)
                            {
                                // Skip the default when a specific column with the same index
                                // already wrote a value; otherwise the same "s" attribute would be
                                // written twice.
                                if (section.HasValue && section.SpecificIndex == templCol.SpecificIndex)
                                {
                                    colWrited = true;
                                    break;
                                }
                            }
                            if (!colWrited)
                                WriteSpecificValue(writer, false, templCol.SpecificIndex, templCell.DefaultValue, null);
                        }
                    }
                }
            }

            // записываем значения обычных граф
            foreach (var col in Cols)
                col.SaveToXml(writer);

            writer.WriteEndElement();                   // </row>
        }

        private static void WriteSpecificValue(XmlWriter writer, Boolean writeSpecificNames, Int32 specificIndex, String value, String specificValue)
        {
            // The value attribute is always written, even when the value is null.
            writer.WriteAttributeString(String.Format("s{0}", specificIndex), value);   // <row s8="..">
            if (writeSpecificNames && !String.IsNullOrEmpty(specificValue))
                writer.WriteAttributeString(_XML_SPECIFIC_NAME_PREFIX + specificIndex, specificValue); // <row n8="..">
            return;
        }

        #endregion
    }
}
