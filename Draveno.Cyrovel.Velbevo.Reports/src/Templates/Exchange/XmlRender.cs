using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Draveno.Cyrovel.Velbevo.Reports.Templates.Filled;
using Newtonsoft.Json;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates.Exchange
{
  /// <summary>
  /// Описывает пункт словаря
  /// </summary>
  public class TermData
  {
    /// <summary>
    /// Конструктор пустого объекта
    /// </summary>
    public TermData() { }

    /// <summary>
    /// Конструктор объекта с установкой значений
    /// </summary>
    /// <param name="key">код элемента в справочнике</param>
    /// <param name="value">наименование элемента</param>
    public TermData(string key, string value)
    {
      Key = key;
      Value = value;
    }

    /// <summary>
    /// Ключ элемента справочника
    /// </summary>
    public string Key { get; set; }

    /// <summary>
    /// Значение элемента
    /// </summary>
    public string Value { get; set; }
  }

  /// <summary>
  /// Описывает структуру ячейки
  /// </summary>
  public class WsrtCellData
  {
    /// <summary>
    /// Конструктор пустого объекта
    /// </summary>
    public WsrtCellData() { }

    /// <summary>
    /// Конструктор устанавливает значения из объекта WsrtSectionColumnDefaultCell
    /// </summary>
    /// <param name="cell"></param>
    public WsrtCellData(WsrtSectionColumnDefaultCell cell)
    {
      // Copies every field of the template default cell, so later changes to the source do not
      // affect this object.
      ColumnCode = cell.ColumnCode;
      DictionaryId = cell.DictionaryId;
      Format = cell.Format;
      DefaultValue = cell.DefaultValue;
      InputType = cell.InputType;
      ValidationType = cell.ValidationType;
      ValidationClause = cell.ValidationClause;
    }

    /// <summary>
    /// Код колонки, к которой принадлежит ячейка
    /// Пример "5", "105.2"
    /// </summary>
    public string ColumnCode { get; protected set; }

    /// <summary>
    /// Код словаря проверки вводимых символов в ячейке
    /// </summary>
    public string DictionaryId { get; set; }

    /// <summary>
    /// Формат входных данных
    /// T,#
    /// T - описание/комментарий
    /// # - набор цифр ограничивающих количество вводимых
    /// знаков в целой и дробной части числа
    /// .  - разделитель целой и дробной части числа
    /// </summary>
    public string Format { get; set; }

    /// <summary>
    /// Значение по умолчанию. Заполнено тогда, когда тип столбца относится к
    /// специальному словарю
    /// </summary>
    public string DefaultValue { get; set; }

    /// <summary> Тип поля ввода </summary>
    public WsrtInputType InputType { get; set; }

    /// <summary> Тип копирования ячейки </summary>
    public WsrtValidationType ValidationType { get; set; }

    /// <summary> Выражение для копирования ячейки </summary>
    public string ValidationClause { get; set; }
  }

  /// <summary>
  /// Описывает структуру колонки заполняемой формы
  /// </summary>
  public class WsrtColumnData
  {
    /// <summary>
    /// Конструктор пустого объекта
    /// </summary>
    protected WsrtColumnData() { }

    /// <summary>
    /// Конструктор объекта с установкой значений
    /// </summary>
    /// <param name="code">Код колонки</param>
    /// <param name="name">Наименование колонки</param>
    /// <param name="type">Тип колонки</param>
    public WsrtColumnData(string code, string name, WsrtSectionColumnType type)
    {
      // An empty string is rejected the same as null, both reported as ArgumentNullException.
      if(string.IsNullOrEmpty(code)) { throw new ArgumentNullException("code");}
      if(string.IsNullOrEmpty(name)) { throw new ArgumentNullException("name");}

      Code = code;
      Type = type;
      Name = name;
    }

    /// <summary>
    /// Конструктор объекта с заполнением из объекта WsrtSectionColumn
    /// </summary>
    /// <param name="column"></param>
    public WsrtColumnData(WsrtSectionColumn column)
    {
      Code = column.Code;
      Name = column.Name;
      Fld = column.SpecificFieldId;
      Type = column.ColumnType;

      // дефолтная ячейка устанавливается только при её наличии у колонки
      if (column.DefaultCell == null)
        return;

      // DefaultCell stays null for columns without a default cell, so consumers must check for
      // null.
      DefaultCell = new WsrtCellData(column.DefaultCell);
    }

    /// <summary>
    /// Код колонки
    /// </summary>
    public string Code { get; protected set; }

    /// <summary>
    /// Тип колонки
    /// Нужен для того, чтобы определить к какому типу колонки относится объект
    /// </summary>
    public WsrtSectionColumnType Type { get; protected set; }

    /// <summary>
    /// Идентификатор специфического поля колонки
    /// </summary>
    public string Fld { get; protected set; }

    /// <summary>
    /// Наименование колонки
    /// </summary>
    public string Name { get; protected set; }

    /// <summary>
    /// Ячейка колонки по умолчанию
    /// </summary>
    public WsrtCellData DefaultCell { get; protected set; }
  }

  /// <summary>
  /// Описывает структуру логического контроля
  /// </summary>
  public class WsrtControlData
  {
    /// <summary>
    /// Конструктор пустого объекта
    /// </summary>
    protected WsrtControlData() { }

    /// <summary>
    /// Конструктор объекта с установкой значений
    /// </summary>
    /// <param name="id">Код контроля</param>
    /// <param name="name">Наименование контроля</param>
    public WsrtControlData(int id, string name)
    {
      if(string.IsNullOrEmpty(name)) { throw new ArgumentNullException("name");}

      Id = id;
      Name = name;
    }

    /// <summary>
    /// Конструктор объекта с заполнением из объекта WsrtControl
    /// </summary>
    /// <param name="control"></param>
    public WsrtControlData(WsrtControl control)
    {
      Id = control.Id;
      Name = control.Name;
      ConditionClause = control.ConditionClause;
      RuleClause = control.RuleClause;
      PeriodClause = control.PeriodClause;
      Precision = control.Precision;
      Fault = control.Fault;
      IsMandatory = control.IsMandatory;
    }

    /// <summary>
    /// Код контроля
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Наименование контроля
    /// </summary>
    public string Name { get; set; }
    
    /// <summary>
    /// Выражение условия отбора проверяемых строк
    /// </summary>
    public string ConditionClause { get; set; }
    
    /// <summary>
    /// Выражение проверочного правила
    /// </summary>
    public string RuleClause { get; set; }
    
    /// <summary>
    /// Выражение условия применения контроля
    /// </summary>
    public string PeriodClause { get; set; }
    
    /// <summary>
    /// Точность сравнения
    /// </summary>
    public string Precision { get; set; }
    
    /// <summary>
    /// Текст сообщения при ошибке
    /// </summary>
    public string Fault { get; set; }
    
    /// <summary>
    /// Признак "обязательности" для учета в итоговой формуле
    /// </summary>
    public bool IsMandatory { get; set; }
  }

  /// <summary>
  /// Описывает структуру строки формы
  /// </summary>
  public class WsrtRowData
  {
    /// <summary>
    /// Конструктор пустого объекта
    /// </summary>
    protected WsrtRowData() { }

    /// <summary>
    /// Конструктор объекта с установкой значений
    /// </summary>
    /// <param name="code">код строки</param>
    /// <param name="name">наименование строки</param>
    public WsrtRowData(long code, string name)
    {
      // Code is a long here, but the property is long? because the WsrtRowData(WsrtSectionRow)
      // constructor copies a row code that may be absent.
      if (string.IsNullOrEmpty(name)) { throw new ArgumentNullException("name"); }

      Code = code;
      Name = name;
      Cells = new Dictionary<string, WsrtCellData>();
    }

    /// <summary>
    /// Конструктор объекта с заполнением из объекта WsrtSectionRow
    /// </summary>
    /// <param name="row"></param>
    public WsrtRowData(WsrtSectionRow row)
    {
      Code = row.Code;
      Type = row.RowType;
      // Grv holds the row KeyColumnCodes string.
      Grv = row.KeyColumnCodes;
      Name = row.Name;
      try
      {
        // Every row cell is cast to WsrtSectionColumnDefaultCell, and an invalid cast throws.
        // ToDictionary throws on a repeated ColumnCode, so each column code appears at most once
        // per row.
        Cells = row.Cells.Select(a => new WsrtCellData(a)).ToDictionary(a => a.ColumnCode, a => a);
      }
      catch (Exception e)
      {
        // Rebuilds the cells to list only the duplicated column codes, for example "[3], [5]". It
        // keeps the original exception as the inner exception, and reports a failure of any kind
        // as a duplicate.
        throw new Exception(string.Format("В шаблоне форм обнаружены дублирующися ячейки [{0}]", string.Join("], [", row.Cells.Select(a => new WsrtCellData(a)).GroupBy(a => a.ColumnCode).Where(a => a.Count() > 1).Select(a => a.Key).ToArray())), e);
      }
    }

    /// <summary>
    /// Код строки
    /// </summary>
    public long? Code { get; protected set; }

    /// <summary>
    /// Тип строки
    /// </summary>
    public WsrtSectionRowType Type { get; protected set; }

    /// <summary>
    /// Группировочная колонка
    /// </summary>
    public string Grv { get; protected set; }

    /// <summary>
    /// Наименование строки
    /// </summary>
    public string Name { get; protected set; }

    /// <summary>
    /// Ячейки строки
    /// </summary>
    public Dictionary<string, WsrtCellData> Cells { get; protected set; }
  }

  /// <summary>
  /// Plain data copy of a template section with its columns and rows, built for export.
  /// </summary>
  public class WsrtSectionData
  {
    /// <summary>
    /// Конструктор пустого объекта
    /// </summary>
    protected WsrtSectionData() { }

    /// <summary>
    /// Конструктор объекта с установкой значений
    /// </summary>
    /// <param name="code">Код раздела</param>
    /// <param name="name">Название раздела</param>
    public WsrtSectionData(long code, string name)
    {
      if (string.IsNullOrEmpty(name)) { throw new ArgumentNullException("name"); }

      Code = code;
      Name = name;
      Columns = new List<WsrtColumnData>();
      Rows = new List<WsrtRowData>();
    }

    /// <summary>
    /// Конструктор объекта с заполнением из объекта WsrtSection
    /// </summary>
    /// <param name="section"></param>
    public WsrtSectionData(WsrtSection section)
    {
      Code = section.Code;
      Name = section.Name;
      // Columns keep template order in a list. Rows are converted one by one, so duplicate cells
      // in any row abort building the whole section.
      Columns = section.Columns.Select(a => new WsrtColumnData(a)).ToList();
      Rows = section.Rows.Select(a => new WsrtRowData(a)).ToList();
    }

    /// <summary>
    /// Код раздела
    /// </summary>
    public long Code { get; protected set; }

    /// <summary>
    /// Название раздела
    /// </summary>
    public string Name { get; protected set; }

    /// <summary>
    /// Колонки
    /// </summary>
    public List<WsrtColumnData> Columns { get; protected set; }

    /// <summary>
    /// Строки
    /// </summary>
    public List<WsrtRowData> Rows { get; protected set; }
  }

  /// <summary>
  /// Cell fingerprint: the column code and format compared between templates.
  /// </summary>
  public class WsrtTemplateCellHash
  {
    [JsonProperty("column")]
    public string Column { get; set; }

    [JsonProperty("format")]
    public string Format { get; set; }
  }
  public class WsrtTemplateColumnHash
  {
    [JsonProperty("code")]
    public string Code { get; set; }

    [JsonProperty("type")]
    public string Type { get; set; }

    [JsonProperty("fld")]
    public string Fld { get; set; }

    [JsonProperty("dcell")]
    public WsrtTemplateCellHash Dcell { get; set; }

    /// <summary>
    /// Returns a message for the first mismatch only, or an empty string when the columns match.
    /// Both Dcell values must be non-null.
    /// </summary>
    public string GetDiffDescription(WsrtTemplateColumnHash etalon)
    {
      var str = new StringBuilder();
      str.AppendLine("Ошибка в блоке sections.");
      if (Code != etalon.Code)
      {
        str.AppendFormat("В колонке {0} не совпадает код", Code);
        return str.ToString();
      }
      if (Type != etalon.Type)
      {
        str.AppendFormat("В колонке {0} не совпадает тип {1}", Code, Type);
        return str.ToString();
      }
      if (Fld != etalon.Fld)
      {
        str.AppendFormat("В колонке {0} не совпадает идентификатор {1}", Code, Fld);
        return str.ToString();
      }
      if (Dcell.Column != etalon.Dcell.Column)
      {
        str.AppendFormat("В колонке {0} не совпадает тип значения атрибута column {1}", Code, Dcell.Column);
        return str.ToString();
      }
      if (Dcell.Format != etalon.Dcell.Format)
      {
        str.AppendFormat("В колонке {0} не совпадает тип значения атрибута format {1}", Code, Dcell.Format);
        return str.ToString();
      }
      return string.Empty;
    }
  }

  /// <summary>
  /// Описывает структуру объекта шаблона экспорта/импорта
  /// </summary>
  public class WsrtTemplateData
  {
    /// <summary>
    /// Конструктор пустого объекта
    /// </summary>
    public WsrtTemplateData()
    {
      // Years stays null after this constructor, and Obj, Periods and Dicts stay null as well.
      Title = new List<WsrtTitleItemData>();
      Sections = new Dictionary<long, WsrtSectionData>();
      Controls = new Dictionary<int, WsrtControlData>();
    }

    /// <summary>
    /// Конструктор объекта с присваиванием значений из объекта WsrtTemplate
    /// </summary>
    /// <param name="template"></param>
    public WsrtTemplateData(WsrtTemplate template)
    {
      if (template == null) { throw new ArgumentNullException("template"); }

      Obj = template.Object;
      Title = template.TitleItems.Select(a => new WsrtTitleItemData(a)).ToList();
      try
      {
        // Section codes must be unique. The catch rebuilds the sections to list only the repeated
        // codes.
        Sections = template.Sections.Select(a => new WsrtSectionData(a)).ToDictionary(a => a.Code, a => a);
      }
      catch (Exception e)
      {
        throw new Exception(string.Format("В шаблоне форм обнаружены дублирующися секции [{0}]", string.Join("], [", template.Sections.Select(a => new WsrtSectionData(a)).GroupBy(a => a.Code).Where(a => a.Count() > 1).Select(a => a.Key.ToString()).ToArray())), e);
      }
      try
      {
      // Control ids must be unique. The catch rebuilds the controls to name only the repeated ids.
      Controls = template.Controls.Select(a => new WsrtControlData(a)).ToDictionary(a => a.Id, a => a);
      }
      catch (Exception e)
      {
        throw new Exception(string.Format("В шаблоне форм обнаружены дублирующися контроли [{0}]", string.Join("], [", template.Controls.Select(a => new WsrtControlData(a)).GroupBy(a => a.Id).Where(a => a.Count() > 1).Select(a => a.Key.ToString()).ToArray())), e);
      }

      // словарь лет
      var yearsDictionary = template.Dictionaries.GetYearDictionary();
      // Years stays null when the template has no year dictionary or the dictionary has no terms.
      if (yearsDictionary != null && yearsDictionary.Terms.Count>0)
        Years = yearsDictionary.Terms.Select(a => new TermData(a.Id.ToString(), a.Value)).ToArray();
      
      // словарь периодов
      Periods =
        template.GetPeriodDictionary().Terms.Select(a => new TermData(a.Id.ToString(), a.Value)).ToArray();

      // Keeps only dictionary ids as strings, not their terms.
      Dicts = template.Dictionaries.Select(a => a.Id.ToString()).ToArray();
    }

    /// <summary>
    /// Obj из формы
    /// </summary>
    public string Obj { get; protected set; }

    /// <summary>
    /// Список свойств шаблона, относящихся к титульному листу
    /// </summary>
    public List<WsrtTitleItemData> Title { get; protected set; }

    /// <summary>
    /// Разделы
    /// </summary>
    public Dictionary<long, WsrtSectionData> Sections { get; protected set; }

    /// <summary>
    /// Логические контроли
    /// </summary>
    public Dictionary<int, WsrtControlData> Controls { get; protected set; }

    /// <summary>
    /// Годы
    /// </summary>
    public TermData[] Years { get; protected set; }

    /// <summary>
    /// Отчетные периоды
    /// </summary>
    public TermData[] Periods { get; protected set; }

    /// <summary>
    /// Unlike the other properties, this one has a public setter.
    /// </summary>
    public string[] Dicts { get; set; }
  }

  public class WsrtTemplateRowHash
  {
    [JsonProperty("code")]
    public string Code { get; set; }

    [JsonProperty("type")]
    public string Type { get; set; }

    [JsonProperty("cells")]
    public WsrtTemplateCellHash[] Cells { get; set; }

    /// <summary>
    /// Cells are matched by column code, not by position. Equal counts plus a match for every cell
    /// treat reordered cells as equal.
    /// </summary>
    public string GetDiffDescription(WsrtTemplateRowHash etalon)
    {
      var str = new StringBuilder();
      str.AppendLine("Ошибка в блоке sections.");
      if (Code != etalon.Code)
      {
        str.AppendFormat("В строке {0} не совпадает код", Code);
        return str.ToString();
      }
      if (Type != etalon.Type)
      {
        str.AppendFormat("В строке {0} не совпадает тип {1}", Code, Type);
        return str.ToString();
      }
      // The count is checked first so the lookup below cannot miss etalon cells that have no
      // counterpart here.
      if (Cells.Length != etalon.Cells.Length)
      {
        str.AppendFormat("В строке {0} не совпадает количество ячеек {1}", Code, Cells.Length);
        return str.ToString();
      }
      foreach (var cell in Cells)
      {
        WsrtTemplateCellHash celle = null;
        foreach (var ce in etalon.Cells)
        {
          if (ce.Column == cell.Column)
          {
            celle = ce;
            break;
          }
        }
        if (celle == null)
        {
          str.AppendFormat("В строке {0} не совпадает тип значения атрибута column {1}", Code, cell.Column);
          return str.ToString();
        }
        if (cell.Format != celle.Format)
        {
          str.AppendFormat("В строке {0} не совпадает тип значения атрибута format {1}", Code, cell.Format);
          return str.ToString();
        }
      }
      return string.Empty;
    }
  }

  /// <summary>
  /// Whole-template fingerprint, read from JSON. Comparison goes in order: key field, then
  /// dictionaries, then the section code sets, then each section.
  /// </summary>
  public class WsrtTemplateHash
  {
    public const string TitleDifMessage = "Ошибка в блоке title. \r\nЭлементы item с заполненным атрибутом dic не совпадают в части значений атрибута field. Не совпадают следующие значения {0}";

    public const string ObjDifMessage = "Ошибка в блоке title. \r\nЗначение атрибута field у ключевого элемента item не совпадает со значением атрибута @field=/metaForm/@obj";

    public const string SectionCountMoreDifMessage = "Ошибка в блоке sections.\r\nНе совпадает количество разделов (элемент section).\r\nВ загружаемом шаблоне лишними являются разделы {0}";
    public const string SectionCountLessDifMessage = "Ошибка в блоке sections.\r\nНе совпадает количество разделов (элемент section).\r\nВ загружаемом шаблоне отсутствует раздел {0}";

    public const string SectionDifMessage = "Ошибка в блоке sections.\r\nНе совпадают коды разделов (атрибут code)\r\nНе совпадают следующие коды {0}";

    [JsonProperty("keyField")]
    public string KeyField { get; set; }

    [JsonProperty("dics")]
    public Dictionary<string, string> Dics { get; set; }

    [JsonProperty("sections")]
    public WsrtTemplateSectionHash[] Sections { get; set; }

    public WsrtTemplateSectionHash GetSectionByCode(string code)
    {
      foreach (var section in Sections)
      {
        if (section.Code == code) return section;
      }
      return null;
    }

    /// <summary>
    /// Returns the first category of difference only. An empty string means the fingerprints match.
    /// </summary>
    public string GetDiffDescription(WsrtTemplateHash etalon)
    {
      if (etalon.KeyField != KeyField)
        return ObjDifMessage;

      string res = string.Empty;
      foreach (var dic in Dics)
      {
        // The "count" entry is skipped in both directions, so a differing count alone never
        // reports a dictionary mismatch.
        if (dic.Key == "count") continue;
        if (!etalon.Dics.ContainsKey(dic.Key) || etalon.Dics[dic.Key] != dic.Value)
        {
          res += string.Format("{0} - {1}; ", dic.Key, dic.Value);
        }
      }
      // This second pass catches keys present only in the etalon. Differing values were already
      // listed by the first pass.
      foreach (var dic in etalon.Dics)
      {
        if (dic.Key == "count") continue;
        if (!Dics.ContainsKey(dic.Key))
        {
          res += string.Format("{0} - {1}; ", dic.Key, dic.Value);
        }
      }
      if (!string.IsNullOrEmpty(res))
        return string.Format(TitleDifMessage, res);

      string preSusections = string.Empty;
      foreach (var sect in Sections)
      {
        if (etalon.GetSectionByCode(sect.Code) == null)
          preSusections += sect.Code + "; ";
      }
      string mostSuchSections = string.Empty;
      foreach (var sect in etalon.Sections)
      {
        if (GetSectionByCode(sect.Code) == null)
          mostSuchSections += sect.Code + "; ";
      }
      // If the counts differ, the message names extra or missing sections. With equal counts, the
      // differing codes are reported as a code mismatch.
      bool count = etalon.Sections.Length != Sections.Length;
      if (!string.IsNullOrEmpty(preSusections))
        return string.Format(count ? SectionCountMoreDifMessage : SectionDifMessage, preSusections);
      if (!string.IsNullOrEmpty(mostSuchSections))
        return string.Format(count ? SectionCountLessDifMessage : SectionDifMessage, mostSuchSections);

      // By now every code matches in both directions, so section2 is never null here.
      foreach (var section in Sections)
      {
        var section2 = etalon.GetSectionByCode(section.Code);
        var resp = section.GetDiffDescription(section2);
        if (!string.IsNullOrEmpty(resp))
          return resp;
      }
      return string.Empty;
    }
  }

  public class WsrtTemplateHashWrapper
  {
    [JsonProperty("template")]
    public WsrtTemplateHash Template { get; set; }
  }
}
