using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Markup;
using System.Xml.Linq;
using LANBEREL.FormInfrastructure;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.IO.Converters;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.Resources;
using LANBEREL.WpfFormEngine.XAML;
using LANBEREL.WpfFormEngine.XML;

namespace LANBEREL.WpfFormEngine.FormBuild
{
    /// <summary>
    /// Собирает форму на UI-потоке так же, как асинхронный контроллер: разметка готовится
    /// загрузчиком xml (для новой формы - с переименованием секций, для документа - с его
    /// данными), компилируется и получает параметры формы.
    /// </summary>
    internal class FormBuilder : IFormBuilder
    {
        private readonly IXmlLoaderFactory _xmlLoaderFactory;

        public FormBuilder(IXmlLoaderFactory xmlLoaderFactory)
        {
            _xmlLoaderFactory = xmlLoaderFactory;
        }

        /// <summary>
        /// A new form with no data, prepared in Service mode.
        /// </summary>
        public UIElement Build(XDocument xaml, IEnumerable<IXsdSchema> xsdShemas, String name, IParamsCatalog<object> formParams)
        {
            _xmlLoaderFactory.CreateXmlLoader(xsdShemas, ViewMode.Service).PrepareWithRename(xaml);

            var form = (UIElement)CompileXaml(xaml);
            FormParamsSetter.Instance.SetFormParams(form, formParams);
            return form;
        }

        /// <summary>
        /// The form with the document's data loaded in the given mode.
        /// </summary>
        public UIElement Build(XDocument xaml, IEnumerable<IXsdSchema> xsdShemas, String name, IParamsCatalog<object> formParams, ViewMode mode, XDocument xml)
        {
            IXmlLoader loader = _xmlLoaderFactory.CreateXmlLoader(xsdShemas, mode);
            loader.Prepare(xaml);
            loader.Load(xaml, xml);

            var form = (UIElement)CompileXaml(xaml);
            form.SetValue(BaseTabControl.ViewModeProperty, mode);
            if (formParams != null)
            {
                FormParamsSetter.Instance.SetFormParams(form, formParams, mode);
            }
            return form;
        }

        /// <summary>
        /// The filled markup must fit the size limit; with no one to ask here an oversized form
        /// fails, as in the asynchronous controller without a validation subscriber.
        /// </summary>
        public void CheckDataForDisplay(Stream stream)
        {
            if (stream.Length > VariableResourcesAccessor.MaxFormSize)
            {
                throw new Exception("Размер содержимого документа превышает максимально допустимый для отображения!");
            }
        }

        public DependencyObject CompileXaml(XDocument xaml)
        {
            using (var stream = new XElementToStreamConverter().Convert(xaml.Root))
            {
                CheckDataForDisplay(stream);
                return (DependencyObject)XamlReader.Load(stream);
            }
        }

        public DependencyObject CompileXaml(String stringWnd)
        {
            return XamlHelper.GetDependencyFromString(stringWnd);
        }
    }
}
