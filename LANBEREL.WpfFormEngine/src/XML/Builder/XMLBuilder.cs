/*
 * Converts a form's XAML markup, whose tags name target XML paths, into an XML document shaped by
 * a main XSD schema and a set of additional schemas. Build(DependencyObject) serializes the visual
 * to XAML and hands it to Build(schemas, xaml). That overload picks the main schema, runs
 * CreateXml and wraps the result with a declaration and the schema's processing instructions.
 * CreateXml runs a fixed pipeline: reduce the XAML to one tag tree, turn each tag into nested XML
 * nodes (merging siblings into shared paths), apply axis handlers, add position and use attributes
 * from the schema, drop empty elements, sort, and strip attributes in RUS_NAMESPACE. The static
 * fields are set once in the static constructor and shared by every call.
 */
using LANBEREL.FormInfrastructure;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.IO.Converters;
using LANBEREL.WpfFormEngine.Axe;
using LANBEREL.WpfFormEngine.Fabrics;
using LANBEREL.WpfFormEngine.Fabrics.Utils;
using LANBEREL.WpfFormEngine.Services;
using LANBEREL.WpfFormEngine.XAML;
using LANBEREL.WpfFormEngine.XSD;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.XML.Builder
{
  /// <summary>
  /// Построитель xml.
  /// </summary>
  static class XMLBuilder
  {
    #region Поля

    /// <summary>
    /// Фабрика осей.
    /// </summary>
    private static IAxeFactory _axeFact;

    /// <summary>
    /// Фабрика по созданию сервиса получения информации xsd.
    /// </summary>
    private static IXsdInfoFabric _infoFabric;

    /// <summary>
    /// Разделитель aliasa namespace'а.
    /// </summary>
    private static string NamespaceAliasSeparator;

    /// <summary>
    /// Строка регулярного выражения для поиска групп.
    /// </summary>
    private static string groupRgEx;

    #endregion Поля

    #region Конструкторы

    /// <summary>
    /// Конструктор.
    /// </summary>
    static XMLBuilder()
    {
      // Splits a namespace alias from the local name in tag paths, as in "ns1:Item".
      NamespaceAliasSeparator = ":";
      // Greedy pattern: it matches from the first "(" to the last ")", so "Item(1)" loses "(1)".
      // It is used both to detect a group marker and to strip it.
      groupRgEx = @"\(.*\)";
      _axeFact = new AxeFactory();
      _infoFabric = new XsdInfoFabric();
    }

    #endregion Конструкторы

    #region Открытые методы

    /// <summary>
    /// Построение xml.
    /// </summary>
    /// <param name="dObject">Отображение анкетной формы.</param>
    /// <param name="xsdSchemas">Схемы xsd.</param>
    /// <returns>Xml документ.</returns>
    public static XDocument Build(DependencyObject dObject, IEnumerable<IXsdSchema> xsdSchemas)
    {
      // Each DiagnosticStack.Start is paired with an End around one stage; the pairs must stay
      // balanced.
      DiagnosticStack.Start("Получение разметки");
      XDocument xamlDoc;
      // The XAML stream is disposed once it has been converted, and the converted element is
      // wrapped in a new document so the next overload can read its Root.
      using (Stream xamlStream = XamlHelper.GetStreamFromObject(dObject))
      {
        var converter = new XElementToStreamConverter();
        xamlDoc = new XDocument(converter.ConvertBack(xamlStream));
      }
      DiagnosticStack.End();
      return Build(xsdSchemas, xamlDoc);
    }

    /// <summary>
    /// Построение xml.
    /// </summary>
    /// <param name="xsdSchemas">Схемы xsd.</param>
    /// <param name="docXaml">Разметка формы.</param>
    /// <returns>Xml документ.</returns>
    public static XDocument Build(IEnumerable<IXsdSchema> xsdSchemas, XDocument docXaml)
    {
      XDocument result = null;

      DiagnosticStack.Start("Преобразование в xml");

      // The first schema flagged IsMain becomes the main schema document. Every schema with IsMain
      // false is passed on as an additional schema for alias and reference lookups.
      var mainXsd = new SchemaConverter()
        .ToXDocument(xsdSchemas.FirstOrDefault(s => s.IsMain));

      IEnumerable<IXsdSchema> additionalShemas = xsdSchemas.Where(s => s.IsMain == false);
      // The schema root is where SpecificationXml starts matching element names.
      var root = XsdParsing.GetSchemaRoot(mainXsd);
      var rootNode = CreateXml(docXaml.Root, root, additionalShemas);

      DiagnosticStack.End();
      // Falls back to XmlBuilderParams.DECLARATION when the main schema has no declaration of its
      // own.
      result = new XDocument(mainXsd.Declaration.IsNull() ? XmlBuilderParams.DECLARATION : mainXsd.Declaration, rootNode);
      // Runs after the root is placed, because the instructions are inserted at the front of the
      // result.
      AddProcessingInstruction(mainXsd, result);
      return result;
    }

    /// <summary>
    /// Построение сжатого xml.
    /// </summary>
    /// <param name="dObject">Отображение анкетной формы.</param>
    /// <param name="xsdSchemas">Схемы xsd.</param>
    /// <returns>Поток данных документа.</returns>
    public static Stream BuildStream(DependencyObject dObject, IEnumerable<IXsdSchema> xsdSchemas)
    {
      XDocument doc = Build(dObject, xsdSchemas);
      // The returned stream is not disposed here, so disposing it falls to the caller.
      var converter = new XDocumentToStreamConverter(false);
      return converter.Convert(doc);
    }

    #endregion Открытые методы

    #region Закрытые методы

    /// <summary>
    /// Создание xml'я.
    /// </summary>
    /// <param name="xamlRoot">Корневой тэг xaml'я.</param>
    /// <param name="mainXsdRoot">Корневой тэг главной схемы.</param>
    /// <param name="additionalShemas">Дополнительные схемы.</param>
    /// <returns>Xml элемент.</returns>
    private static XElement CreateXml(XElement xamlRoot, XElement mainXsdRoot, IEnumerable<IXsdSchema> additionalShemas)
    {
      XElement result = null;

      DiagnosticStack.Start("<--Получение листа тегов");
      // Works on a deep copy of the XAML root, so the caller's document is not touched by the tree
      // builder.
      XElement root = CreateTreeTags(new XElement(xamlRoot));
      DiagnosticStack.End();

      // The closure captures the main schema document. It is passed only to the top-level call of
      // BuildXmlNodeFromXamlTag, so namespace declarations are added to the root element alone.
      Action<XElement> addNamespace = (element) => { AddHeaderNamespaces(mainXsdRoot.Document, element, additionalShemas); };

      DiagnosticStack.Start("<--Создание дерева элементов");
      result = (XElement)BuildXmlNodeFromXamlTag(root, additionalShemas, addNamespace);
      DiagnosticStack.End();

      DiagnosticStack.Start("<--Обработка осей");
      // Axis handlers change elements that carry ATR_AXE in place, and the same root is returned.
      result = HandleAxes(result);
      DiagnosticStack.End();

      DiagnosticStack.Start("<--Уточнение разметки");
      // Returns a rebuilt copy. Only elements whose names match the schema keep their children and
      // gain position and use attributes.
      result = SpecificationXml(result, mainXsdRoot, additionalShemas);
      DiagnosticStack.End();

      DiagnosticStack.Start("<--Удаление пустых элементов");
      // Returns null when the whole root counts as empty. The namespace cleanup further down
      // passes that null through.
      result = RemoveEmpty(result);
      DiagnosticStack.End();

      DiagnosticStack.Start("<--Сортировка");
      // Sorting changes result in place and runs before the final attribute cleanup.
      SortingXml.Sorting(result);
      DiagnosticStack.End();

      DiagnosticStack.Start("<--Очистка namespace");
      // Removes every attribute in RUS_NAMESPACE. A child element with no namespace is also moved
      // into its parent's namespace.
      result = RemoveAtributesWithNameSpace(XmlBuilderParams.RUS_NAMESPACE, result);
      DiagnosticStack.End();

      return result;
    }

    /// <summary>
    /// Перобразование в дерево тэгов.
    /// </summary>
    /// <param name="root">Корневой тэг xaml.</param>
    /// <returns>Корневой тэг.</returns>
    public static XElement CreateTreeTags(XElement root)
    {
      // The builder reduces the XAML to tags. The result must hold exactly one root, so zero or
      // several tags raise an exception.
      var tags = BuilderHelper.fabric.GetBuilder(root, true).CreateTreeTags();
      if (tags.Count() != 1)
      {
        throw new Exception("Ошибка формирования xml, корневой элемент должен быть один");
      }
      return tags.FirstOrDefault();
    }

    /// <summary>
    /// Удаление аттрибутов с указанными namespace'ом.
    /// </summary>
    /// <param name="ns">Namespace.</param>
    /// <param name="root">Корневой элемент. </param>
    /// <returns>Корневой элемент.</returns>
    private static XElement RemoveAtributesWithNameSpace(XNamespace ns, XElement root)
    {
      if (root == null)
      {
        return null;
      }
      // The attributes are stripped from a shallow copy. The copied children are then dropped and
      // rebuilt recursively from the original children.
      XElement result = new XElement(root);
      // ToArray takes a snapshot, because removing attributes while enumerating Attributes() would
      // disturb the enumeration.
      foreach (XAttribute att in result.Attributes().ToArray())
      {
        if (att.Name.Namespace == ns)
        {
          att.Remove();
        }
      }
      result.Elements().Remove();

      foreach (var el in root.Elements())
      {
        var xEl = RemoveAtributesWithNameSpace(ns, el);
        // An unqualified child inherits the parent's namespace: under "{urn:a}Doc", a child "Item"
        // becomes "{urn:a}Item".
        if (xEl.Name.Namespace == XNamespace.None)
        {
          xEl.Name = root.Name.Namespace + xEl.Name.LocalName;
        }
        result.Add(xEl);
      }
      return result;
    }

    /// <summary>
    /// Приведение Xml к виду, требуемому для схемы.
    /// </summary>
    /// <param name="xml">Данные.</param>
    /// <param name="currentXsd">Схема.</param>
    /// <param name="additionalShemas">Дополнительные схемы.</param>
    /// <param name="groupParent">Родительский элемент тэга, определяющего группу.</param>
    private static XElement SpecificationXml(XElement xml, XElement currentXsd, IEnumerable<IXsdSchema> additionalShemas, XElement groupParent = null)
    {
      XElement result = null;

      // Starts from a childless copy. If the name does not match, the element is returned without
      // any of its children.
      var temp = new XElement(xml);
      temp.Elements().Remove();
      result = temp;

      string name = temp.Name.LocalName;
      // The schema node is identified by its name attribute, or by its ref attribute when it has
      // no name. A null schema node yields null, so nothing matches.
      XAttribute refAtr = currentXsd != null ? (currentXsd.Attribute(XSDNamespace.XSD_NAME) != null ? currentXsd.Attribute(XSDNamespace.XSD_NAME) : currentXsd.Attribute(XSDNamespace.XSD_REF)) : null;
      // Children are processed only when the element's local name equals that value. Element
      // "Item" against schema name "Items" comes back childless, with no position or use added.
      if (refAtr != null && name == refAtr.Value)
      {
        // A position already set, for example by AddSchemaIhfo, is kept. It is computed from the
        // schema only when it is missing.
        XAttribute posAtr = temp.Attribute(XmlBuilderParams.ATR_POSITION);
        if (posAtr == null)
        {
          var position = XsdParsing.GetPositionElement(currentXsd, groupParent, additionalShemas);
          posAtr = new XAttribute(XmlBuilderParams.ATR_POSITION, position);
          temp.Add(posAtr);
        }
        if (temp.Attribute(XmlBuilderParams.ATR_USE) == null)
        {
          XAttribute useAtr;
          // A required element whose child nodes are all optional gets XAML_USE_ALWAYS, which
          // keeps it through RemoveEmpty even with no data. Other required elements get the
          // required value, and non-required elements get the optional value.
          if (XsdParsing.IsElementRequired(currentXsd))
          {
            // Можно ли выводить данный тэг, даже есди он не содержит в себе данных, т.е. определим
            // есть ли в нем дочерние тэги, которые могут быть установлены
            if (XsdParsing.AllOptionalNodesInNodeOrType(currentXsd, additionalShemas))
            {
              useAtr = new XAttribute(XmlBuilderParams.ATR_USE, XamlNamespace.XAML_USE_ALWAYS);
            }
            else
            {
              useAtr = new XAttribute(XmlBuilderParams.ATR_USE, XSDNamespace.XSD_VALUE_REQUIRED);
            }
          }
          else
          {
            useAtr = new XAttribute(XmlBuilderParams.ATR_USE, XSDNamespace.XSD_VALUE_OPTIONAL);
          }
          temp.Add(useAtr);
        }

        // The group context is reset for each matched element. Only a schema node that itself
        // contains groups is passed down, and only to its direct children.
        groupParent = null;
        if (XsdParsing.ContainsGroups(currentXsd))
        {
          groupParent = currentXsd;
        }

        foreach (var data in xml.Elements())
        {
          var dataName = data.Name.LocalName;
          // The child's schema node is looked up by the child's local name inside the current
          // schema node, including references into the additional schemas.
          var newSchema = XsdParsing.GetElementFromDataNode(currentXsd, dataName, additionalShemas);
          var node = SpecificationXml(data, newSchema, additionalShemas, groupParent);
          temp.Add(node);
        }
      }
      return result;
    }

    /// <summary>
    /// Обработка осей.
    /// </summary>
    /// <param name="source">Иходный иксель.</param>
    /// <returns>Преобразованный иксель.</returns>
    private static XElement HandleAxes(XElement source)
    {
      // ToList takes a snapshot of the marked elements before any handler changes the tree.
      var contains = source.DescendantsAndSelf()
        .Where(e => e.Attribute(XmlBuilderParams.ATR_AXE).IsNotNull())
        .ToList();
      foreach (XElement element in contains)
      {
        // An axis name the factory does not know yields null and the element is left as it is.
        var axe = _axeFact.GetAxe(element.Attribute(XmlBuilderParams.ATR_AXE).Value);
        if (axe.IsNotNull())
        {
          axe.Handle(element);
        }
      }
      return source;
    }

    /// <summary>
    /// Построение дерева xml'я на основе из тэга из xaml'я.
    /// </summary>
    /// <param name="xaml">Xaml элемент.</param>
    /// <param name="additionalShemas">Дополнительные схемы.</param>
    /// <param name="addNamespacesAction">Действие по добавлению namespase'ов.</param>
    /// <param name="defaultNamespace">Namespace.</param>
    /// <returns>Xml документ.</returns>
    private static XObject BuildXmlNodeFromXamlTag(XElement xaml, IEnumerable<IXsdSchema> additionalShemas, Action<XElement> addNamespacesAction = null, XNamespace defaultNamespace = null)
    {
      // The tag can produce an element chain, an attribute or null. With no default namespace
      // given, XNamespace.None is used.
      XObject result = CreateXmlNodeFromTag(xaml, additionalShemas, defaultNamespace ?? XNamespace.None);
      // Only the top-level call carries the namespace action. After the action runs, the root's
      // namespace, possibly renamed by AddDefaultNamespace, becomes the default for every
      // descendant.
      if (addNamespacesAction.IsNotNull() && result is XElement)
      {
        addNamespacesAction((result as XElement));
        defaultNamespace = (result as XElement).Name.Namespace;
      }

      if (result != null && result is XElement)
      {
        // Children attach to the first element without child elements. For a chain A/B/C built
        // from one tag, that is C.
        XElement leafElement = (result as XElement).DescendantsAndSelf().First(e => e.Elements().Count() == 0);

        foreach (XElement child in xaml.Elements())
        {
          var resultChild = BuildXmlNodeFromXamlTag(child, additionalShemas, null, defaultNamespace);
          if (resultChild != null)
          {
            if (resultChild is XElement)
            {
              XElement xel = resultChild as XElement;
              XAttribute axe = xel.Attribute(XmlBuilderParams.ATR_AXE);

              // Relies on AddMergeAttribute having set ATR_MERGE on every element result.
              // Merge-true elements without an axis are folded into an existing same-named element
              // under the leaf; all others are appended as new nodes.
              if (xel.Attribute(XmlBuilderParams.ATR_MERGE).Value == XamlNamespace.XAML_VALUE_TRUE && axe == null)
              {
                MergeXmlElements(leafElement, xel);
              }
              else
              {
                leafElement.Add(resultChild);
              }
            }
            else
            {
              // Attribute results are routed through XamlParsing rather than added directly to the
              // leaf.
              XAttribute atr = resultChild as XAttribute;
              XamlParsing.AddValueToAttributeWithName(leafElement, atr.Value, atr.Name.LocalName);
            }
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Получить значение элемента.
    /// </summary>
    /// <param name="xaml">Xaml тэг.</param>
    /// <returns>Значение.</returns>
    private static object GetValueFromXaml(XElement xaml)
    {
      object result = null;
      // Without a builder for the tag, the value stays null.
      var builder = BuilderHelper.fabric.GetBuilder(xaml, true);
      if (builder != null)
      {
        result = builder.GetValue();
      }
      return result;
    }

    /// <summary>
    /// Получить преобразованное значение.
    /// </summary>
    /// <param name="value">Исходное значение.</param>
    /// <returns>Результирующее значение.</returns>
    public static string GetValue(string value)
    {
      // Null, the VALUE_EMPTY marker and whitespace-only text all become null. Because All is true
      // for an empty sequence, "" also returns null.
      if (value == null || value == XmlBuilderParams.VALUE_EMPTY || value.All(e => char.IsWhiteSpace(e)))
      {
        return null;
      }
      return value;
    }

    /// <summary>
    /// Создание xml элемента из тэга.
    /// </summary>
    /// <param name="xaml">Тэг xaml'я.</param>
    /// <param name="additionalShemas">Дополнительные схемы.</param>
    /// <param name="defaultNamespace">Namespace.</param>
    /// <returns>Xml документ.</returns>
    private static XObject CreateXmlNodeFromTag(XElement xaml, IEnumerable<IXsdSchema> additionalShemas, XNamespace defaultNamespace)
    {
      XObject result = null;
      object elementValue = GetValueFromXaml(xaml);
      // Each path segment becomes one nested node. The segments are built in order, and each new
      // node is added inside the previous one.
      string[] tagsPath = XamlParsing.ParseTag(xaml);
      XObject current = null;
      foreach (var path in tagsPath)
      {
        XObject xm = null;

        if (XmlParsing.IsAttribute(path))
        {
          // The XSD info supplies the use value and the restriction. Without it, both are null, so
          // the attribute is created only when it has a value.
          var xInfo = _infoFabric.GetXsdInfo(xaml);
          string use = null;
          if (xInfo.IsNotNull())
          {
            use = xInfo.GetUse;
          }
          xm = CreateAtributeFromPath(path, elementValue, use, xInfo.IsNotNull() ? xInfo.GetRestriction : null);
        }
        else
        {
          // Expects the tag attribute to be present on the XAML element.
          var axe = _axeFact.GetAxe(xaml.Attribute(XamlNamespace.XAML_ATR_TAG).Value);
          // Only the last segment receives the value and the schema position and use; earlier
          // segments become empty containers. When an axis applies, it provides the tag name in
          // cleaned form.
          if (path == tagsPath.Last())
          {
            string tag = axe.IsNotNull() ? axe.GetTargetTagValue(xaml) : path;
            xm = GetCorrectXElement(tag, additionalShemas, defaultNamespace, elementValue);
            xm = AddSchemaIhfo(xaml, xm);
          }
          else
          {
            string tag = axe.IsNotNull() ? axe.GetCleanValue(path) : path;
            xm = GetCorrectXElement(tag, additionalShemas, defaultNamespace);
          }

          if (axe.IsNotNull())
          {
            // Axis info is copied onto every element segment, not just the last one.
            axe.CopyAxeInfo(xaml, xm as XElement);
          }
        }

        // The first segment becomes the returned root and later segments nest beneath it, so A, B,
        // C is returned as A containing B containing C.
        if (current == null)
        {
          result = xm;
          current = result;
        }
        else
        {
          (current as XElement).Add(xm);
          current = xm;
        }
      }

      if (result is XElement)
      {
        // Only the top element of the chain gets the merge attribute, and BuildXmlNodeFromXamlTag
        // reads it there.
        result = AddMergeAttribute(xaml, result);
      }
      return result;
    }

    /// <summary>
    /// Получить элемент xml, содержащий корректный namespace.
    /// </summary>
    /// <param name="tag">Тэг.</param>
    /// <param name="additionalShemas">Дополнительные схемы.</param>
    /// <param name="defaultNamespace">Namespace.</param>
    /// <param name="value">Значение.</param>
    /// <returns>Элемент Xml.</returns>
    private static XElement GetCorrectXElement(string tag, IEnumerable<IXsdSchema> additionalShemas, XNamespace defaultNamespace, object value = null)
    {
      // Strips a group marker before the name is split, so "Item(1)" becomes "Item".
      if (Regex.Match(tag, groupRgEx).Success)
      {
        tag = GetTagPathWithoutGroup(tag);
      }

      // A prefixed tag takes its namespace from the additional schema whose NamespaceAliasInParent
      // equals the prefix: "ns1:Item" looks up alias "ns1" and local name "Item".
      if (tag.Contains(NamespaceAliasSeparator))
      {
        string name = tag.Substring(tag.IndexOf(NamespaceAliasSeparator) + 1);
        string alias = tag.Substring(0, tag.IndexOf(NamespaceAliasSeparator));
  
        XNamespace ns = additionalShemas.Where(s => !s.NamespaceAliasInParent.IsNullEmptyOrWhiteSpace() && s.NamespaceAliasInParent == alias)
          .With(n => n.Select(s => s.TargetNamespaceName))
          .With(s => s.FirstOrDefault())
          .With(s => XNamespace.Get(s));
        if (!value.IsNull())
        {
          return new XElement(ns + name, value);
        }
        else
        {
          return new XElement(ns+name);
        }
      }
      // Unprefixed tags use the namespace passed down from the root.
      if (!value.IsNull())
      {
        return new XElement(defaultNamespace + tag, value);
      }
      return new XElement(defaultNamespace+tag);
    }

    /// <summary>
    /// Получить путь тэга, не содержащий группы.
    /// </summary>
    /// <param name="path">Путь до тэга.</param>
    /// <returns>Путь до тэга.</returns>
    private static string GetTagPathWithoutGroup(string path)
    {
      string namespaceAlias = string.Empty;
      string tag = string.Empty;
      if (path.Contains(NamespaceAliasSeparator))
      {
        namespaceAlias = path.Substring(1, path.IndexOf(NamespaceAliasSeparator) - 1);
      }

      if (namespaceAlias.IsNullEmptyOrWhiteSpace())
      {
        // Without an alias, the group is removed from the whole path: "Item(1)" gives "Item".
        tag = path.ReplaceByRegEx(groupRgEx, "");
      }
      else
      {
        tag = namespaceAlias + NamespaceAliasSeparator + path.ReplaceByRegEx(groupRgEx, "");
      }
      return tag;
    }

    /// <summary>
    /// Добавление атрибута слияния к тэгу.
    /// </summary>
    /// <param name="elment">Элемент.</param>
    /// <param name="xaml">Тэг.</param>
    private static XObject AddMergeAttribute(XElement xaml, XObject elment)
    {
      XObject result = null;
      // A null XAML tag yields null and no attribute is added.
      if (xaml != null)
      {
        result = elment as XElement;
        XAttribute makePathAttribute = xaml.Attribute(XamlNamespace.XAML_MAKEPATH);
        // A makePath of true sets merge to false, so the element is always appended as a separate
        // node. In every other case, merge is set to true.
        if (makePathAttribute != null && makePathAttribute.Value == XamlNamespace.XAML_VALUE_TRUE)
        {
          (result as XElement).Add(new XAttribute(XmlBuilderParams.ATR_MERGE, XamlNamespace.XAML_VALUE_FALSE));
        }
        else
        {
          (result as XElement).Add(new XAttribute(XmlBuilderParams.ATR_MERGE, XamlNamespace.XAML_VALUE_TRUE));
        }
      }
      return result;
    }

    /// <summary>
    /// Добавление к тегу информации, полученной из xsd.
    /// </summary>
    /// <param name="xaml">Тэг, из которого будет браться информация.</param>
    /// <param name="element">Результирующий тэг.</param>
    /// <returns>Результирующий тэг.</returns>
    private static XObject AddSchemaIhfo(XElement xaml, XObject element)
    {
      XObject result = null;
      if (element is XElement)
      {
        XElement pathLast = element as XElement;
        // With no schema info, the element is returned unchanged. Position and use are added only
        // when they are non-null.
        var schemaInfo = new XsdInfoFabric().GetXsdInfo(xaml);
        if (schemaInfo == null)
        {
          return element;
        }
        var position = schemaInfo.GetPosition;
        var use = schemaInfo.GetUse;
        if (position != null)
        {
          var pos = new XAttribute(XmlBuilderParams.ATR_POSITION, position);
          pathLast.Add(pos);
        }
        if (use != null)
        {
          var u = new XAttribute(XmlBuilderParams.ATR_USE, use);
          pathLast.Add(u);
        }
        result = pathLast;
      }
      return result;
    }

    /// <summary>
    /// Создание аттрибута по пути.
    /// </summary>
    /// <param name="path">Путь до данных тэга.</param>
    /// <param name="value">Значение тэга.</param>
    /// <param name="use">Свойство "Use".</param>
    /// <param name="restriction">Ограничения элемента.</param>
    /// <returns>Созданный атрибут.</returns>
    private static XObject CreateAtributeFromPath(string path, object value, string use, XElement restriction)
    {
      XObject result = null;
      // The && binds tighter than ||. The attribute is created when the value is non-empty, when
      // use is always, or when use is required and the restriction does not demand filling. For a
      // null value, use required and a plain string restriction with no facets, an empty attribute
      // is created.
      if (!value.With(v => v.ToString()).IsNullEmpty() 
        || use == XamlNamespace.XAML_USE_ALWAYS 
        || use == XamlNamespace.XAML_USE_REQUIRED && !HasRequiredFillRestriction(restriction))
      {
        // The first character of the path is an attribute marker and is dropped; a null value is
        // written as an empty string.
        result = new XAttribute(path.Substring(1), value ?? string.Empty);
      }
      return result;
    }

    /// <summary>
    /// Проверка наличия обязательного заполнения поля.
    /// </summary>
    /// <param name="restriction">Ограничения.</param>
    /// <returns>Заполнено ли.</returns>
    private static bool HasRequiredFillRestriction(XElement restriction)
    {
      // With no restriction, or no base attribute, the result is false.
      if (restriction != null && restriction.Attribute(XSDNamespace.XSD_BASE) != null)
      {
        // Any base type other than string counts as requiring a value. A string requires one only
        // when it has a minLength, enumeration or pattern facet.
        if (restriction.Attribute(XSDNamespace.XSD_BASE).Value != XSDNamespace.XSD_TYPE_STRING)
        {
          return true;
        }
        return restriction.Descendants().Any(n => n.Name.LocalName == XSDNamespace.XSD_MINLENGTH || n.Name.LocalName == XSDNamespace.XSD_ENUMERATION || n.Name.LocalName == XSDNamespace.XSD_PATTERN);
      }
      return false;
    }

    /// <summary>
    /// Слияние xml'ей.
    /// </summary>
    /// <param name="root">Xml.</param>
    /// <param name="element">Добавляемый элемент.</param>
    private static void MergeXmlElements(XElement root, XElement element)
    {
      // Matching is by the first child of root with the same expanded name.
      XElement el = root.Element(element.Name);
      var merge = element.Attribute(XmlBuilderParams.ATR_MERGE);
      // Appends the element when no match exists or when it is marked merge false. Otherwise its
      // attributes and children are folded into the match.
      if (el == null || (merge != null && merge.Value == XamlNamespace.XAML_VALUE_FALSE))
      {
        root.Add(element);
      }
      else
      {
        // An attribute that exists on the match is overwritten and a new one is added. This
        // includes the merge attribute itself.
        foreach (var att in element.Attributes().ToArray())
        {
          var compatAtt = el.Attribute(att.Name);
          if (compatAtt != null)
          {
            compatAtt.Value = att.Value;
          }
          else
          {
            el.Add(att);
          }
        }
        if (element.Elements().Count() != 0)
        {
          // Children are merged recursively, so paths shared at any depth collapse into one
          // branch.
          foreach (var childEl in element.Elements())
          {
            MergeXmlElements(el, childEl);
          }
        }
      }
    }

    /// <summary>
    /// Удаление пустых элементов.
    /// </summary>
    /// <param name="root">Обрабатываемый элемент.</param>
    /// <returns>Отработанный xml.</returns>
    private static XElement RemoveEmpty(XElement root)
    {
      // The copy is stripped of its children and refilled with processed ones. A null result from
      // a child is ignored by Add.
      XElement resultElement = new XElement(root);
      resultElement.Elements().Remove();
      XElement source = new XElement(root);
      foreach (var child in source.Elements())
      {
        var childProcessed = RemoveEmpty(child);
        resultElement.Add(childProcessed);
      }
      // Emptiness propagates upward: a parent whose children were all removed, and which has no
      // valued attributes or text, is removed too.
      if (IsElementEmpty(resultElement))
      {
        return null;
      }
      // "{x:Null}" attributes are removed only after the emptiness check, so such an attribute
      // outside RUS_NAMESPACE keeps its element alive.
      foreach (var att in resultElement.Attributes().Where(x => !x.IsNamespaceDeclaration && x.Value == "{x:Null}").ToArray())
      {
        att.Remove();
      }
      return resultElement;
    }

    /// <summary>
    /// Проверка элемента на пустоту.
    /// </summary>
    /// <param name="element">Проверяемый элемент.</param>
    /// <returns>Признак пустоты.</returns>
    private static bool IsElementEmpty(XElement element)
    {
      // Both flags start true, meaning nothing has been found yet; each one flips to false when
      // content is found.
      bool hasValueInAttribute = true;
      bool hasChildElements = true;
      foreach (var attribute in element.Attributes())
      {
        // A use of XAML_USE_ALWAYS marks the element as non-empty even when it holds no data.
        if (attribute.Name == XmlBuilderParams.ATR_USE && attribute.Value == XamlNamespace.XAML_USE_ALWAYS)
        {
          hasValueInAttribute = false;
          break;
        }
        // Any attribute outside RUS_NAMESPACE with a non-empty value counts as content, namespace
        // declarations included.
        if (attribute.Name.Namespace != XmlBuilderParams.RUS_NAMESPACE && attribute.Value != "")
        {
          hasValueInAttribute = false;
          break;
        }
      }

      if (element.Elements().Count() != 0)
      {
        hasChildElements = false;
      }

      // The element is empty only when it has no valued attributes, no child elements, and text
      // that GetValue maps to null.
      return hasValueInAttribute && hasChildElements ? GetValue(element.Value) == null : false;
    }

    /// <summary>
    /// Добавление заголовков namespase'ов.
    /// </summary>
    /// <param name="mainXsd">Главная схема.</param>
    /// <param name="result">Результирующий элемент.</param>
    /// <param name="additionalShemas">Дополнительные схемы.</param>
    private static void AddHeaderNamespaces(XDocument mainXsd, XElement result, IEnumerable<IXsdSchema> additionalShemas)
    {
      AddDefaultNamespace(mainXsd, result);
      AddAdditionalNamespaces(result, additionalShemas);
    }

    /// <summary>
    /// Добавление дополнительных namespase'ов.
    /// </summary>
    /// <param name="result">Результирующий элемент.</param>
    /// <param name="additionalShemas">Дополнительные схемы.</param>
    private static void AddAdditionalNamespaces(XElement result, IEnumerable<IXsdSchema> additionalShemas)
    {
      XNamespace ns = XNamespace.Xmlns;

      foreach (var shema in additionalShemas)
      {
        string targetNamespace = shema.TargetNamespaceName;
        string nsAlias = shema.NamespaceAliasInParent;
        // Declares xmlns:alias for each additional schema that has both a target namespace and an
        // alias. Schemas missing either one are skipped.
        if (!targetNamespace.IsNullEmptyOrWhiteSpace() && !nsAlias.IsNullEmptyOrWhiteSpace())
        {
          XAttribute attNs = new XAttribute(ns + nsAlias, targetNamespace);
          result.Add(attNs);
        }
      }
    }

    /// <summary>
    /// Добавление дефолтного namespase'а.
    /// </summary>
    /// <param name="mainXsd">Главная схема.</param>
    /// <param name="result">Результирующий элемент.</param>
    private static void AddDefaultNamespace(XDocument mainXsd, XElement result)
    {
      // Reads the main schema root's default xmlns declaration. When it is present and is not
      // RUS_NAMESPACE, the declaration is copied onto the result and every element in its subtree
      // is renamed into it, so "Doc" under xmlns="urn:x" becomes "{urn:x}Doc".
      XAttribute xsi = mainXsd.Root.Attribute("xmlns");
      if (xsi.IsNotNull() && (XNamespace)xsi.Value != XmlBuilderParams.RUS_NAMESPACE)
      {
        XNamespace custNs = (XNamespace)xsi.Value;
        result.Add(xsi);
        foreach (var el in result.DescendantsAndSelf())
        {
          el.Name = custNs + el.Name.LocalName;
        }
      }
    }

    /// <summary>
    /// Добавление инструкций по обработке.
    /// </summary>
    /// <param name="xsdDoc">Xsd документ.</param>
    /// <param name="result">Результирующий элемент.</param>
    private static void AddProcessingInstruction(XDocument xsdDoc, XDocument result)
    {
      // The nodes are walked in reverse so that repeated AddFirst keeps the schema's order: PI1,
      // PI2 are added as PI2, then PI1 in front of it.
      var instructions = xsdDoc.Nodes().Where(e => e.NodeType == XmlNodeType.ProcessingInstruction);
      foreach (XNode node in instructions.Reverse())
      {
        result.AddFirst(node);
      }
    }

    #endregion Закрытые методы
  }
}
