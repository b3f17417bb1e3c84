using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Draveno.Cyrovel.Velbevo.Reports.Templates.Exchange;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates.Filled
{
  /// <summary> Строка раздела заполненного шаблона </summary>
  public class WsrtFilledSectionRow : IXmlSerializable
  {
    /// <summary>
    /// Ячейки самой строки
    /// </summary>
    [XmlElement("cell")]
    public WsrtSectionCellList Cells { get; set; }

    /// <summary>
    /// Строки отчета
    /// </summary>
    public WsrSectionRow[] Rows { get; set; }

    /// <summary> Код строки </summary>
    [XmlAttribute("code")]
    public string Code { get; set; }

    /// <summary> Тип строки </summary>
    [XmlAttribute("type")]
    public WsrtSectionRowType RowType { get; set; }

    /// <summary> Типовое наименование строки </summary>
    [XmlAttribute("name")]
    public string Name { get; set; }

    /// <summary> Сериализатор атрибутов строки </summary>
    private readonly XmlSerializer _serializer = new XmlSerializer(typeof(WsrtSectionCell));

    /// <summary> Сериализатор именных пространств </summary>
    private readonly XmlSerializerNamespaces _nmsp = new XmlSerializerNamespaces();

    /// <summary>
    /// XmlSerializer requires a public parameterless constructor. The empty prefix mapped to the
    /// empty namespace keeps the xmlns:xsi and xmlns:xsd declarations off each serialized cell.
    /// </summary>
    public WsrtFilledSectionRow()
    {
      // добавляем пустое именное пространство
      _nmsp.Add(string.Empty, string.Empty);
    }

    /// <summary>
    /// Copies the template row and attaches the report rows. A missing report gives an empty array,
    /// so Rows is never null after construction.
    /// </summary>
    public WsrtFilledSectionRow(WsrtSectionRow row, WsrSectionRow[] reportRows) : this()
    {
      // копируем значения константых свойств строки
      Cells     = row.Cells;
      // The "code" attribute takes CodeSurrogate, not Code, so the XML code can differ from the
      // numeric row code.
      Code      = row.CodeSurrogate;
      RowType   = row.RowType;
      Name      = row.Name;
      Rows      = reportRows ?? new WsrSectionRow[0];

      // признак заполенности строк значениями
      bool isFilled = false;
      // Stops at the first non-empty report row. One filled row keeps every row, empty ones
      // included.
      foreach (WsrSectionRow rr in Rows)
        if (!rr.IsEmpty)
        {
          isFilled = true;
          break;
        }

      // если нет заполенных значений, то в 
      // списке строк устнавливаем признак отсутствия строк
      if (isFilled || Rows.Length == 0) return;
      // When report rows exist but all are empty, they are dropped. WriteXml then emits a single
      // empty row element, the same output as having no report rows at all.
      Rows = new WsrSectionRow[0];
    }

    #region Интерфейс IXmlSerializable
    public XmlSchema GetSchema()
    {
      return null;
    }

    public void ReadXml(XmlReader reader)
    {
      throw new NotImplementedException("Десериализация не поддерживается");
    }

    /// <summary> Получить текстовое представление перечислимого типа </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    public static string ConvertToString(Enum e)
    {
      // по значению перечисления получить описывающее его поле
      FieldInfo eT = e.GetType().GetField(e.ToString("G"));

      // атрибут не задан - возвращаем имя значения
      if (!eT.IsDefined(typeof(XmlEnumAttribute), false))
        return e.ToString("G");

      // получить значение атрибута XmlEnum
      return ((XmlEnumAttribute) eT.GetCustomAttributes(typeof(XmlEnumAttribute), false)[0]).Name;
    }

    /// <summary>
    /// Writes attributes before any child element, as XmlWriter requires. "name" is left out when
    /// empty, while "code" and "type" are always written.
    /// </summary>
    public void WriteXml(XmlWriter writer)
    {
      // шаблон
      writer.WriteAttributeString("code", this.Code);
      // The enum goes through ConvertToString, so the text matches the XmlEnum name that
      // XmlSerializer would produce, not the CLR member name.
      writer.WriteAttributeString("type", ConvertToString(RowType));
      if (!string.IsNullOrEmpty(this.Name))
        writer.WriteAttributeString("name", this.Name);
      
      //Добавляем ячейки
      if (Cells!=null)
        foreach (WsrtSectionCell sC in Cells)
        {
          // Each cell is serialized as its own element through the shared serializer and empty
          // namespaces.
          _serializer.Serialize(writer, sC, _nmsp);
        }

      //Добавляем строки
      foreach (WsrSectionRow sR in Rows)
        sR.SaveToXml(writer, true);

      // An empty row element marks a row with no filled report data, so consumers always find at
      // least one row child.
      if (Rows.Length == 0)
      {
        writer.WriteStartElement("row");
        writer.WriteEndElement();
      }
    }

    #endregion
  }

  /// <summary> Класс XML-сериализации шаблона формы для заполнения </summary>
// ReSharper disable ClassNeverInstantiated.Global
[XmlRoot("metaForm")]
  public class WsrtFilledTemplate : IXmlSerializable
// ReSharper restore ClassNeverInstantiated.Global
  {
    /// <summary> Шаблон </summary>
    private readonly WsrtTemplate _template;
    
    /// <summary> Отчет </summary>
    private readonly WsrReport _report;

    /// <summary> Сериализатор атрибутов шаблона </summary>
    private readonly XmlSerializer _serializer = new XmlSerializer(typeof(WsrtFilledTemplate));

    /// <summary> Сериализатор именных пространств </summary>
    private readonly XmlSerializerNamespaces _nmsp = new XmlSerializerNamespaces();

    /// <summary>
    /// The empty namespace mapping keeps the root metaForm element free of xsi and xsd
    /// declarations.
    /// </summary>
    public WsrtFilledTemplate()
    {
      // добавляем пустое именное пространство
      _nmsp.Add(string.Empty, string.Empty);
    }

    /// <summary>
    /// The report may be null. The template is then exported without title values and with empty
    /// sections.
    /// </summary>
    public WsrtFilledTemplate(WsrtTemplate template, WsrReport report) : this()
    {
      // проверка наличия шаблона
      if (template == null)
        throw new ArgumentNullException("template", "Необходимо задать шаблон");
      _template = template;
      _report = report;
    }

    public XmlDocument GetXmlDocument()
    {
      XmlDocument document = new XmlDocument();
      // Serializes to bytes and reloads them, so the document is parsed back from the declared
      // encoding.
      using (MemoryStream output = new MemoryStream())
        document.Load(new MemoryStream(Serialize(output).ToArray()));
      return document;
    }

    public byte[] GetXmlBytes()
    {
      using (MemoryStream output=new MemoryStream())
        return Serialize(output).ToArray();
    }

    /// <summary>
    /// The writer is disposed before returning, which flushes its buffer. Disposing XmlTextWriter
    /// also closes the stream, and ToArray still works on a closed MemoryStream.
    /// </summary>
    private MemoryStream Serialize(MemoryStream output)
    {
      using (XmlTextWriter writer = new XmlTextWriter(output, WsrtTemplate.DefaultEncoding))
        _serializer.Serialize(writer, this, _nmsp);
      return output;
    }
    #region Интерфейс IXmlSerializable

    public XmlSchema GetSchema()
    {
      return null;
    }

    public void ReadXml(XmlReader reader)
    {
      throw new NotImplementedException("Десериализация не поддерживается");
    }

    public void WriteXml(XmlWriter writer)
    {
      // формирование окуда с ведущими неицначимыми нулями
      StringBuilder okudStr = new StringBuilder();
      // Pads the OKUD to seven digits, so 609 becomes "0000609". Longer numbers are written in
      // full.
      okudStr.AppendFormat("{0:0000000}", _template.Okud);

      // шаблон
      writer.WriteAttributeString("name", _template.Name);
      writer.WriteAttributeString("OKUD", okudStr.ToString());
      writer.WriteAttributeString("version", _template.Version);

      // титульная часть
      writer.WriteStartElement("title");
      foreach (WsrtTitleItem titleItem in _template.TitleItems)
      {
        writer.WriteStartElement("item");
        // дополнительные параметры - информация, выгружаемая из поля
        writer.WriteAttributeString("field", titleItem.FieldId);
        writer.WriteAttributeString("name", titleItem.Name);
        // записть значения из отчета) - если данное поле реализовано в этом виде отчета
        if (_report != null)
        {
          // Report title items are looked up by the template FieldId. A missing item or a null
          // value leaves the item element empty.
          WsrTitleItem titleItemReport = _report.TitleItems.GetByName(titleItem.FieldId);
          if (titleItemReport != null && titleItemReport.Value != null)
            writer.WriteValue(titleItemReport.Value);
        }
        writer.WriteEndElement();
      }
      writer.WriteEndElement();

      // секции
      writer.WriteStartElement("sections");
      // One serializer is built for all sections instead of one per iteration.
      XmlSerializer section = new XmlSerializer(typeof(WsrtFilledSection));
      foreach (WsrtSection sec in _template.Sections)
      {
        // A null report, or a report without this section code, passes null to the filled section.
        WsrtFilledSection fileSection = new WsrtFilledSection(sec, _report != null ? _report.Sections.GetByCode(sec.Code) : null);
        section.Serialize(writer, fileSection, _nmsp);
      }
      writer.WriteEndElement();
    }
    #endregion
  }
}
