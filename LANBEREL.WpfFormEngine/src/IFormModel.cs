using System.Windows.Controls;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Win32;
using System.Linq.Expressions;
using LANBEREL.WpfFormEngine.FormControllers;
using LANBEREL.FormInfrastructure;
using LANBEREL.Utility.Collections;
using LANBEREL.FormInfrastructure.Interfaces;

namespace LANBEREL.WpfFormEngine {
  /// <summary>
  /// Selects how CreateForm(byte[], DisplayStyle) presents a document.
  /// </summary>
  public enum DisplayStyle {
    /// <summary>
    /// Отображает документ XML.
    /// </summary>
    XML,
    /// <summary>
    /// Отображает содержимое документа.
    /// </summary>
    Text,
    /// <summary>
    /// Отображает документ с трансформировкй через XSLT.
    /// </summary>
    Transformed,
    /// <summary>
    /// Отображает превью формы.
    /// </summary>
    PreView,
    /// <summary>
    /// Отображает исходный документ.
    /// </summary>
    Original,
    /// <summary>
    /// Способ отображения не задан.
    /// </summary>
    Default
  }

  /// <summary>
  /// The XML-based form model behind the form controllers. TransformXml combines a XAML layout with
  /// a data document.
  /// </summary>
  public interface IFormModel {
    XDocument GetDocument(byte[] docContent);
    XDocument GetXAMLDocument(string name);

    byte[] GetDocumentContent(UIElement form,IEnumerable<IXsdSchema> xsdSchemas);
    UIElement CreateForm(byte[] doc, DisplayStyle style);
    UIElement CreateForm(IEnumerable<IXsdSchema> xsdShemas, string nameXaml, IParamsCatalog<object> formParams);
    UIElement CreateForm(IEnumerable<IXsdSchema> xsdShemas, string nameXaml, IParamsCatalog<object> formParams, ViewMode mode, byte[] xml);
    UIElement CreateView(byte[] content);
    XDocument TransformXml(XDocument xaml, XDocument xml);
  }
}
