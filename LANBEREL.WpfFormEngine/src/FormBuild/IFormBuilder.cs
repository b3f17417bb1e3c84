using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Linq;
using LANBEREL.FormInfrastructure;
using System.IO;
using LANBEREL.Utility.Collections;

namespace LANBEREL.WpfFormEngine.FormBuild
{
    /// <summary>
    /// Создавшая нативная форма на основе XAML-представления формы.
    /// </summary>
    public interface IFormBuilder
    {
        /// <summary>
        /// Сборка формы стороннего заимствованного контрола
        /// </summary>
        UIElement Build(XDocument xaml, IEnumerable<IXsdSchema> xsdShemas, String name, IParamsCatalog<object> formParams);
        /// <summary>
        /// сборка формы для отображения
        /// </summary>
        UIElement Build(XDocument xaml, IEnumerable<IXsdSchema> xsdShemas, String name, IParamsCatalog<object> formParams, ViewMode mode, XDocument xml);
        /// <summary>
        /// проверка на наличие данных в xml для отображения
        /// </summary>
        void CheckDataForDisplay(Stream stream);
        /// <summary>
        /// Compiles markup into a WPF object tree.
        /// </summary>
        DependencyObject CompileXaml(XDocument xaml);
        /// <summary>
        /// Same as above, from a markup string.
        /// </summary>
        DependencyObject CompileXaml(String stringWnd);
    }

    /// <summary>
    /// Интерфейс дополнительно позволяет устанавливать параметры формы.
    /// </summary>
    public interface IFormParamsSetter
    {
        /// <summary>
        /// Applies parameters to a built form.
        /// </summary>
        void SetParams(DependencyObject form);
        /// <summary>
        /// Applies the parameters catalog to the form.
        /// </summary>
        void SetFormParams(DependencyObject form, IParamsCatalog<object> formParams);
        /// <summary>
        /// As above, also taking the view mode into account.
        /// </summary>
        void SetFormParams(DependencyObject form, IParamsCatalog<object> formParams, ViewMode mode);
        /// <summary>
        /// Applies one parameter from the catalog to the form.
        /// </summary>
        void SetFormParam(object parameter, DependencyObject form, IParamsCatalog<object> formParams);
    }
}
