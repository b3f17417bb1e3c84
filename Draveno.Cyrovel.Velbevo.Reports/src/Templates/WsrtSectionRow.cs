using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using Draveno.Cyrovel.Velbevo.DalmeVia;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{
    [XmlRoot("row")]
    public class WsrtSectionRow
    {
        private string[] _specifics;
        private string _codeSurrogate;

        #region Properties

        /// <summary>
        /// template container
        /// </summary>
        [XmlIgnore]
        public WsrtTemplate OwnerTemplate
        {
            get { return OwnerSection.OwnerTemplate; }
        }
        /// <summary>
        /// Container
        /// </summary>
        [XmlIgnore]
        public WsrtSection OwnerSection { get; set; }

        /// <summary>
        /// cells
        /// </summary>
        [XmlElement("cell")]
        public WsrtSectionCellList Cells { get; set; }

        #region XmlAttributes

        /// <summary>
        /// Код строки
        /// </summary>
        [XmlIgnore]
        public int? Code { get; private set; }

        /// <summary>
        /// The XML code is kept as written; Code is set only when it parses as an integer. An
        /// unparsable or empty value leaves any earlier Code unchanged.
        /// </summary>
        [XmlAttribute("code")]
        public string CodeSurrogate
        {
            get
            {
                return _codeSurrogate;
            }
            set
            {
                _codeSurrogate = value;

                int number;
                if (string.IsNullOrEmpty(_codeSurrogate)) return;
                if (!int.TryParse(_codeSurrogate, out number)) return;

                Code = number;
            }
        }

        /// <summary>
        /// тип строки - отбирается из перечисления (WsrtSectionRowType)
        /// </summary>
        [XmlAttribute("type")]
        public WsrtSectionRowType RowType { get; set; }

        /// <summary>
        /// Comma-separated column codes, trimmed, e.g. "c1, c2" gives ["c1","c2"]. Empty entries
        /// survive, so "c1,,c2" keeps a blank element.
        /// </summary>
        [XmlAttribute("grv")]
        public string KeyColumnCodes
        {
            get
            {
                if (_specifics != null)
                    return string.Join(",", _specifics);
                return null;
            }
            set
            {
                // Не задано
                _specifics = string.IsNullOrEmpty(value) ? null : value.Split(',');

                // Установка связей если были специфики
                if (_specifics != null)
                {
                    for (int i = 0, n = _specifics.Length; i < n; i++)
                        _specifics[i] = _specifics[i].Trim();
                }
            }
        }
        [XmlIgnore]
        public string[] Specifics
        {
            get { return _specifics; }
        }

        public bool ContainsSpecifics(string name)
        {
            // Throws on a null name; the comparison ignores case.
            string match = name.Trim();
            if (_specifics == null)
            {
                return false;
            }

            foreach (var spec in _specifics)
            {
                if (string.Compare(spec, match,
                    StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Количество столбцов специфики, которое задействует строка
        /// </summary>
        [XmlIgnore]
        public int SpecificColumnCount
        {
            get { return _specifics != null ? _specifics.Length : 0; }
        }

        /// <summary>
        /// Текст строки
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }
        /// <summary>
        /// условие вывода строки
        /// </summary>
        [XmlAttribute("pr_inp")]
        public string InactiveClause { get; set; }

        /// <summary>
        /// Номер по порядку (visual)
        /// </summary>
        [XmlAttribute("nb")]
        public string _Nb { get; set; }

        /// <summary>
        /// Идентификатор строки (visual)
        /// </summary>
        [XmlAttribute("id")]
        public string _Id { get; set; }

        #endregion

        #endregion

        #region Methods

        public string GetSpecificColumn(int index)
        {
            if (_specifics == null || index < 0 || index >= _specifics.Length)
                return null;
            return _specifics[index];
        }

        /// <summary>
        /// Returns -1 when there are no specifics, or for a null, empty or blank code; otherwise
        /// the index of the first case-insensitive match.
        /// </summary>
        public int GetSpecificIndex(string code)
        {
            if (_specifics == null || string.IsNullOrEmpty(code))
                return -1;

            code = code.Trim();
            if (code == string.Empty) return -1;

            for (int i = 0; i < _specifics.Length; ++i)
                if (string.Compare(_specifics[i], code, StringComparison.OrdinalIgnoreCase) == 0)
                    return i;
            return -1;
        }
        public bool HasSpecificColumn(string columnCode)
        {
            return GetSpecificIndex(columnCode) >= 0;
        }

        public bool HasSpecificColumn(WsrtSectionColumn column)
        {
            return HasSpecificColumn(column.Code);
        }

        /// <summary>
        /// Rejects rows that repeat a column code, then links the cells; no cell is linked if this
        /// throws.
        /// </summary>
        internal void UpdateInternalLinks(WsrtSection wsrtSection)
        {
            OwnerSection = wsrtSection;

            Dictionary<string, string> dups = new Dictionary<string, string>();
            Dictionary<string, string> ukeys = new Dictionary<string, string>();
            foreach (WsrtSectionCell cell in Cells)
            {
                // A cell with no column attribute has a null ColumnCode, and
                // Dictionary.ContainsKey throws on it.
                if (!ukeys.ContainsKey(cell.ColumnCode))
                {
                    ukeys.Add(cell.ColumnCode, string.Empty);
                    continue;
                }

                if (!dups.ContainsKey(cell.ColumnCode))
                    dups.Add(cell.ColumnCode, string.Empty);
            }





            if (dups.Count > 0)
            {
                string[] codes = new string[dups.Keys.Count];
                dups.Keys.CopyTo(codes, 0);
                // Lists every duplicated code once, e.g. three cells with "c1" report just "c1".
                throw new FormatException(string.Format("В строке {0}, секции {1} содержатся одинаковые ячейки с кодами колонок {2}", Code, wsrtSection.Code, string.Join(", ", codes)));
            }
            Cells.UpdateInternalLinks(this);
        }

        /* !!! ВАЖНО !!!
         * Подсчет по колонкам Nulls строка считается как вводимая, если она входит в список И проходит по clause pr_inp
         * Для кода колонки null это необходимо соблюсти. 
         * для определения области ввода РАЗ (только по строкам)
         * для определения области ввода ПСО (по строкам и колонкам, две ячейки)
        */

        /// <summary>
        /// Получить список строк, которые валидны и входят в строку, с учётом всех контекстов
        /// </summary>
        public List<string> GetInputColumnsCodes(int year, int periodNumber)
        {
            List<string> resultList = new List<string>();

            if (RowType != WsrtSectionRowType.SingleInput
                && RowType != WsrtSectionRowType.MultipleInput)
                return resultList;



            PeriodCheckSource periodSource = new PeriodCheckSource(year, periodNumber);
            // A row pr_inp that evaluates OK marks the row inactive for this period, so nothing is
            // input.
            if (!string.IsNullOrEmpty(this.InactiveClause))//если для строки задано
            {
                DalmeVia.Rule ruleIsInactive = new DalmeVia.Rule(this.InactiveClause, DalmeVia.GrammarType.Boolean);
                DalmeVia.RunResult inactiveResult = ruleIsInactive.Run(periodSource, null, true);
                if (inactiveResult == DalmeVia.RunResult.OK)
                {
                    //Если значение 0, след. строка, иначе "сбрасываем записи"
                    return resultList;
                }
            }



            /*Этап 1 - Отбираем колонки в пред проверкой InactiveClause и InputType*/
            foreach (var column in OwnerSection.Columns)
            {
                // Step one starts from every section column; step two can only remove codes, so a
                // cell never adds a column the column rules have excluded.
                if (column.ColumnType != WsrtSectionColumnType.Header && isInputColumn(column, periodSource))
                    resultList.Add(column.Code);
            }

            // Исключаем нулевые ячейки или заблокированные условием
            foreach (var cell in Cells)
            {
                if (resultList.Contains(cell.ColumnCode) && !this.isInputCell(cell, periodSource))
                    resultList.Remove(cell.ColumnCode);
            }

            return resultList;
        }

        /// <summary>
        /// Вычисляет будет ли клетка вводима в заданном контексте
        /// </summary>
        private bool isInputColumn(WsrtSectionColumn col, PeriodCheckSource periodSource)
        {
            // Order: Header (locked) column, column pr_inp, default-cell InputType, then Specific membership in
            // the row's grv list.
            bool isValid = true;

            if (col.ColumnType == WsrtSectionColumnType.Header)
                return false;

            // Проверка columnclause(это дефолтные значения ячеек в строке. если оно есть, то не вводимая), 
            if (isValid && !string.IsNullOrEmpty(col.InactiveClause))
            {
                DalmeVia.Rule ruleIsInactive = new DalmeVia.Rule(col.InactiveClause, DalmeVia.GrammarType.Boolean);
                DalmeVia.RunResult inactiveResult = ruleIsInactive.Run(periodSource, null, true);
                if (inactiveResult == DalmeVia.RunResult.OK)
                {
                    //Если значение 0, след. строка, иначе "сбрасываем записи"
                    isValid = false;
                }
            }

            // Проверка на InputType вводится ли данная ячейка(дефолтная не вводится вообще, только через dom)
            if (isValid && col.DefaultCell != null && col.DefaultCell.InputType == WsrtInputType.Optional)
                isValid = false;

            // Юзер водит только колонки, которые активны в данном блоке
            if (isValid && col.ColumnType == WsrtSectionColumnType.Specific)
                isValid = this.HasSpecificColumn(col.Code);

            return isValid;
        }

        /// <summary>
        /// A cell must be non-Optional, pass its own pr_inp and, for Specific columns, appear in
        /// grv.
        /// </summary>
        private bool isInputCell(WsrtSectionCell cell, PeriodCheckSource periodSource)
        {
            // Проверка inputtype только вводимая
            bool isValid = cell.InputType != WsrtInputType.Optional;

            if (isValid)
            {
                // Проверка clause, которое отвечает в т.ч. за фразу inactive от conArchive
                if (!string.IsNullOrEmpty(cell.InactiveClause))
                {
                    DalmeVia.Rule ruleIsInactive = new DalmeVia.Rule(cell.InactiveClause, DalmeVia.GrammarType.Boolean);
                    DalmeVia.RunResult inactiveResult = ruleIsInactive.Run(periodSource, null, true);
                    if (inactiveResult == DalmeVia.RunResult.OK)
                    {
                        //Если значение 0, след. строка, иначе "сбрасываем записи"
                        isValid = false;
                    }
                }

                // Юзер водит только колонки, которые активны в данном блоке
                if (isValid && cell.Column.ColumnType == WsrtSectionColumnType.Specific)
                    isValid = this.HasSpecificColumn(cell.ColumnCode);
            }

            return isValid;
        }




        /// <summary>
        /// Получить список кодов(Code) для входящих в строку колонок, по которым есть справочник
        /// </summary>
        public List<string> GetDictionaryColumnsCodes(int year, int periodNumber)
        {
            List<string> resultList = new List<string>();

            PeriodCheckSource periodSource = new PeriodCheckSource(year, periodNumber);

            //если для строки задано
            if (!string.IsNullOrEmpty(this.InactiveClause))
            {
                DalmeVia.Rule ruleIsInactive = new DalmeVia.Rule(this.InactiveClause, DalmeVia.GrammarType.Boolean);
                DalmeVia.RunResult inactiveResult = ruleIsInactive.Run(periodSource, null, true);
                if (inactiveResult == DalmeVia.RunResult.OK)
                {
                    //Если значение 0, след. строка, иначе "сбрасываем записи"
                    return resultList;
                }
            }

            /*Этап 1 - Отбираем колонки в пред проверкой InactiveClause и InputType*/
            foreach (var column in OwnerSection.Columns)
            {
                if (column.ColumnType != WsrtSectionColumnType.Header
                    && isInputColumn(column, periodSource)
                    && column.DefaultCell != null && column.DefaultCell.Dictionary != null)
                {
                    resultList.Add(column.Code);
                }
            }

            // Исключаем нулевые ячейки или заблокированные условием
            // ЭК(от 3) в строке 2 размещается в одной клетке с кодовой графой(value to GRV) в строке 1 
            foreach (var cell in Cells)
            {
                if (resultList.Contains(cell.ColumnCode))
                {
                    // A row cell without its own dic removes the column, even when the default
                    // cell has a dictionary.
                    if (!this.isInputCell(cell, periodSource) || cell.Dictionary == null)
                    {
                        resultList.Remove(cell.ColumnCode);
                    }   
                }
            }

            return resultList;
        }

        /// <summary>
        /// Вернуть идентификатор справочника для колонки строки, если в строке колонки нет, берем из описания колонки
        /// </summary>
        public string GetDictionaryId(string columnCode)
        {
            string dictionaryId = string.Empty;

            // Берем из ячейки сначала чтобы указать в строке иной справочник, другой переиспользованной ячейки
            var cell = Cells.GetByCode(columnCode);
            if (cell != null)
            {
                dictionaryId = cell.DictionaryId;
            }
            else
            {
                //Если не нашли берем по умолчанию с описания колонки
                WsrtSectionColumn column = OwnerSection.Columns.GetByCode(columnCode);
                if(column != null && column.DefaultCell != null)
                    dictionaryId = column.DefaultCell.DictionaryId;
            }

            return dictionaryId;
        }

        /// <summary>
        /// Вернуть справочник для колонки строки
        /// </summary>
        public WsrtDictionary GetDictionary(string columnCode)
        {
            // Unlike the cell getters, GetById is called here without the second argument.
            return OwnerTemplate.Dictionaries.GetById(GetDictionaryId(columnCode));
        }

        /// <summary>
        /// Получить список справочников-предков для справочника колонки в течение строки
        /// </summary>
        public List<WsrtDictionary> GetMasterDictionaries(string columnCode)
        {
            var dictionary = GetDictionary(columnCode);
            return dictionary != null ? dictionary.GetMasters() : null;
        }


        /// <summary>
        /// Получить список колонок, входящих в строку, по которым ссылаются справочники-предки для колонки
        /// </summary>
        public List<WsrtSectionColumn> GetMasterColumns(string columnCode)
        {
            var masterDictionaries = GetMasterDictionaries(columnCode);
            if (masterDictionaries == null)
                return null;
            var result = new List<WsrtSectionColumn>();

            for (int i = 0; i < OwnerSection.Columns.Count; ++i)
            {
                WsrtSectionColumn given = OwnerSection.Columns[i];
                // One dictionary lookup per section column, so the cost grows with the column
                // count.
                WsrtDictionary full = GetDictionary(given.Code);
                if (!masterDictionaries.Contains(full)) continue;

                result.Add(given);
            }

            return result;
        } 
        #endregion

    }

    #region Collections

    public class WsrtSectionRowList : IEnumerable<WsrtSectionRow>
    {
        #region Fields

        private readonly List<WsrtSectionRow> _items = new List<WsrtSectionRow>();

        #endregion

        #region Properties

        public WsrtTemplate OwnerTemplate
        {
            get { return OwnerSection.OwnerTemplate; }
        }
        /// <summary>
        /// Container
        /// </summary>
        public WsrtSection OwnerSection { get; set; }

        [XmlIgnore]
        public int Count
        {
            get { return _items.Count; }
        }

        [XmlIgnore]
        public WsrtSectionRow this[int index]
        {
            get { return _items[index]; }
        }

        #endregion

        #region Methods

        #region IEnumerable<WsrtSectionRow> Members

        public IEnumerator<WsrtSectionRow> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        #endregion

        public void Add(object obj)
        {
            WsrtSectionRow item = obj as WsrtSectionRow;
            if (item == null) return;

            _items.Add(item);
        }
        public bool ContainsCode(int code)
        {
            foreach (WsrtSectionRow row in _items)
                if (row.Code == code)
                    return true;
            return false;
        }
        public WsrtSectionRow GetByCode(int code)
        {
            foreach (WsrtSectionRow row in _items)
                if (row.Code == code)
                    return row;
            return null;
        }

        /// <summary>
        /// Links every row, which also checks each row for duplicate cell codes and can throw
        /// FormatException.
        /// </summary>
        internal void UpdateInternalLinks(WsrtSection owner)
        {
            OwnerSection = owner;
            foreach (var item in _items)
                item.UpdateInternalLinks(owner);
        }
        #endregion
    }
    #endregion

}
