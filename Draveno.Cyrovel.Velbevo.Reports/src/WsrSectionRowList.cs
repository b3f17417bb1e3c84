using Draveno.Cyrovel.Velbevo.Reports.Templates;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Draveno.Cyrovel.Velbevo.Reports
{
    /// <summary>
    /// Представляет коллекцию строк, доступных для секций отчёта-ЭВФ.
    /// </summary>
    /// <remarks>
    /// Класс доступен только для чтения данных. Для того, чтобы получить экземпляр данного класса, нужно загрузить отчёт-ЭВФ, используя класс <see cref="WsrReport"/> и получить нужную секцию с помощью свойства <see cref="WsrReport.Sections"/>.
    ///
    /// В строках, привязанных сначала строке секции, предусмотрена возможность обращения по коду. В секции может быть несколько множественных строк с одним и тем же кодом. Воспользоваться списком всех таких строк из секции можно через метод <see cref="WsrSection.GetRowsByCode"/>. А обратиться к конкретному экземпляру строки можно так: WsrSection[<i>код строки</i>][<i>порядковый номер</i>] или так: <paramref name="section"/>[<paramref name="code"/>][<paramref name="multilineSeqNumder"/>], где <paramref name="multilineSeqNumder"/> - целочисленный параметр со значением от 0. Если передать неверное значение <paramref name="multilineSeqNumder"/>, то будет возвращена неинициализированная (null) строка.
    /// </remarks>
    public class WsrSectionRowList : IEnumerable<List<WsrSectionRow>>
    {
        /// <summary>
        /// Родительская секция отчёта-ЭВФ.
        /// </summary>
        private readonly WsrSection _ownerSection;

        /// <summary>
        /// Данные для поиска строки по коду отчёта-ЭВФ.
        /// </summary>
        private readonly SortedList<Int32, List<WsrSectionRow>> _items = new SortedList<Int32, List<WsrSectionRow>>();

        /// <summary>
        /// Родительский отчёт-ЭВФ.
        /// </summary>
        public WsrReport OwnerReport { get { return _ownerSection.OwnerReport; } }

        /// <summary>
        /// Родительская секция отчёта-ЭВФ.
        /// </summary>
        public WsrSection OwnerSection { get { return _ownerSection; } }

        /// <summary>
        /// Возвращает перечислитель, выполняющий итерацию
        /// по коллекции списков строк
        /// </summary>
        public IEnumerator<List<WsrSectionRow>> GetEnumerator()
        {
            return _items.Values.GetEnumerator();
        }

        /// <summary>
        /// Возвращает перечислитель, выполняющий итерацию
        /// по коллекции списков строк
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Добавляет строку в список.
        /// </summary>
        /// <remarks>
        /// Метод вызывается конструкторами для формирования списка строк.
        /// </remarks>
        /// <param name="sectionRow">Добавляемая строка.</param>
        /// <exception cref="ArgumentNullException"><paramref name="sectionRow" /> не задан (null).</exception>
        /// <exception cref="ArgumentException">В списке уже содержится <paramref name="sectionRow"/>.</exception>
        internal void Add (WsrSectionRow sectionRow)
        {
            if (sectionRow == null)
                throw new ArgumentNullException (nameof(sectionRow), "Не передана строка отчёта-ЭВФ");

            // The same instance cannot be added twice. A different row with the same code is still
            // accepted here, even for a single row.
            if (_items.ContainsKey (sectionRow.Code) && _items[sectionRow.Code].Contains (sectionRow))
                throw new ArgumentException ("Секция отчёта-ЭВФ уже содержит данную строку", nameof(sectionRow));

            if (!_items.ContainsKey (sectionRow.Code))
                _items.Add (sectionRow.Code, new List<WsrSectionRow>());

            _items[sectionRow.Code].Add (sectionRow);
        }

        /// <summary>
        /// Удаляет строку из списка.
        /// </summary>
        /// <remarks>
        /// Удалять можно только множественные строки, т.к. одинарные – единственные.
        /// Если после удаления не осталось строк с тем же кодом, в список добавляется строка из шаблона.
        /// </remarks>
        /// <param name="sectionRow">Удаляемая строка.</param>
        /// <exception cref="ArgumentNullException"><paramref name="sectionRow" /> не задан (null).</exception>
        /// <exception cref="ArgumentException">В списке не содержится <paramref name="sectionRow"/>.</exception>
        internal void Remove (WsrSectionRow sectionRow)
        {
            if (sectionRow == null)
                throw new ArgumentNullException (nameof(sectionRow), "Не передана строка отчёта-ЭВФ");

            if (!sectionRow.IsMultiline)
                throw new ArgumentException ("Удаляемая строка не является множественной строкой");

            // The indexer throws KeyNotFoundException for an unknown code before the null check is
            // reached.
            var section = _items[sectionRow.Code];
            if (section == null || !section.Contains (sectionRow))
                throw new ArgumentException ("Секция отчёта-ЭВФ не содержит данной строки", nameof(sectionRow));

            section.Remove (sectionRow);

            // Если для множественной строки не осталось экземпляров, добавляем шаблонный экземпляр
            if (sectionRow.IsMultiline && _ownerSection.TemplateSection != null && !ContainsCode (sectionRow.Code))
            {
                var templateRow = _ownerSection.TemplateSection.Rows.GetByCode (sectionRow.Code);
                if (templateRow != null)
                    AddRow (templateRow);
            }
        }

        /// <summary>
        /// Удаляет все множественные строки из списка.
        /// </summary>
        internal void RemoveAllMultiline()
        {
            foreach (var kvp in _items)
                if (kvp.Value.Count > 0 && kvp.Value[0].IsMultiline)
                    kvp.Value.Clear();
        }

        /// <summary>
        /// Очищает список.
        /// </summary>
        internal void Clear()
        {
            foreach (var kvp in _items)
                kvp.Value.Clear();
        }

        /// <summary>
        /// Конструктор, загружающий строки шаблонной секции без значений.
        /// </summary>
        /// <remarks>
        /// Данный конструктор вызывается в процессе создания секции (чтобы секция сразу содержала все строки, определённые в шаблоне секции).
        /// </remarks>
        /// <exception cref="ArgumentNullException"><paramref name="ownerSection" /> не задан (null).</exception>
        /// <exception cref="ArgumentException">У <paramref name="ownerSection"/> не задан шаблон.</exception>
        internal WsrSectionRowList(WsrSection ownerSection)
        {
            if (ownerSection == null)
                throw new ArgumentNullException(nameof(ownerSection), "Не передан родительский отчёт");

            if (ownerSection.TemplateSection == null)
                throw new ArgumentException("Для родительской секции не задан шаблон", nameof(ownerSection));

            _ownerSection = ownerSection;

            foreach (var templateRow in ownerSection.TemplateSection.Rows)
                AddRow(templateRow);
        }

        /// <summary>
        /// Конструктор, загружающий строки секции из указанных данных.
        /// </summary>
        /// <remarks>
        /// После загрузки в список добавляются все строки, определённые в шаблоне секции и отсутствующие в данных.
        /// </remarks>
        /// <param name="ownerSection">Родительская секция.</param>
        /// <param name="reader">Данные для заполнения секции значениями.</param>
        /// <param name="ignoreStructureErrors">Флаг того, что необходимо игнорировать ошибки структуры (они могут некритичным образом повлиять на загружаемые данные).</param>
        /// <exception cref="ArgumentNullException"><paramref name="ownerSection" /> не задан (null).</exception>
        /// <exception cref="ArgumentNullException"><paramref name="reader" /> не задан (null).</exception>
        /// <exception cref="Exception">У строки в данных не указан код, строка не определена в шаблоне или одинарная строка задана более одного раза.</exception>
        public WsrSectionRowList (WsrSection ownerSection, XmlReader reader, Boolean ignoreStructureErrors = false)
        {
            if (ownerSection == null)
                throw new ArgumentNullException (nameof(ownerSection), "Не передана родительская секция");

            if (reader == null)
                throw new ArgumentNullException (nameof(reader), "Не переданы данные для загрузки");

            _ownerSection = ownerSection;

            // Rows are read only when the reader is on a "section" element; for any other element
            // only the template rows are added.
            if (reader.Name == "section" && reader.ReadToDescendant(WsrSectionRow._XML_ELEMENT_NAME))
            {
                Int32 rowCode;
                do
                {
                    if (!Int32.TryParse(reader.GetAttribute(WsrSectionRow._XML_CODE_ATTRIBUTE_NAME), out rowCode))
                        throw new Exception("Отчёт содержит строку, код которой не указан");

                    WsrtSectionRow templateRow = null;
                    if (ownerSection.TemplateSection != null)
                    {
                        templateRow = ownerSection.TemplateSection.Rows.GetByCode(rowCode);
                        if (templateRow == null)
                        {
                            // With ignoreStructureErrors set, a row unknown to the template is
                            // still loaded, without a template and as a single row.
                            if (!ignoreStructureErrors)
                                throw new Exception("В шаблоне не определена строка отчёта с кодом " + rowCode);
                        }
                        else
                        {
                            // A second row with the same code is refused only for single template
                            // rows; multiline rows may repeat.
                            if (templateRow.RowType == WsrtSectionRowType.SingleInput && ContainsCode(rowCode))
                                throw new Exception("В отчёте для строки " + rowCode + " задано более одного значения (строка в шаблоне НЕ множественная)");
                        }
                    }

                    // The row is added directly and not through Add, so the duplicate-instance
                    // check is skipped while loading.
                    var row = new WsrSectionRow(_ownerSection, templateRow, reader);
                    if (!_items.ContainsKey(row.Code))
                        _items.Add(row.Code, new List<WsrSectionRow>());
                    _items[row.Code].Add(row);
                }
                while (reader.ReadToNextSibling(WsrSectionRow._XML_ELEMENT_NAME));
            }

            // Добавляем в секцию все строки, которые определены в её шаблоне
            if (ownerSection.TemplateSection != null)
            {
                // Runs after loading, so rows that came from the data come first. AddRow skips any
                // code that already has rows.
                foreach (WsrtSectionRow templateRow in ownerSection.TemplateSection.Rows)
                    AddRow(templateRow);
            }
        }

        /// <summary>
        /// Добавляет строку из шаблона при её отсутствии
        /// </summary>
        private void AddRow(WsrtSectionRow templateRow)
        {
            // Нельзя добавлять строки без кода (не попадут в словарь) и строки индикаторов
            if (!templateRow.Code.HasValue || templateRow.RowType != WsrtSectionRowType.SingleInput && templateRow.RowType != WsrtSectionRowType.MultipleInput)
                return;

            if (ContainsCode(templateRow.Code.Value))
                return;

            if (!_items.ContainsKey(templateRow.Code.Value))
                _items.Add(templateRow.Code.Value, new List<WsrSectionRow>());
            _items[templateRow.Code.Value].Add(new WsrSectionRow(_ownerSection, templateRow));
        }

        /// <summary>
        /// Определяет, сожержится линия в данной секции или нет.
        /// </summary>
        public Boolean ContainsCode (Int32 code)
        {
            return _items.ContainsKey (code) && _items[code].Count > 0;
        }

        /// <summary>
        /// Выдаёт список линий по коду.
        /// </summary>
        public WsrSectionRow[] GetByCode(Int32 code)
        {
            if (_items.ContainsKey (code))
                return _items[code].ToArray();

            return new WsrSectionRow[] {};
        }
    }
}
