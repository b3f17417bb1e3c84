/*
 * Holds the state and helpers shared by the synchronous and task-based form controllers, with T as
 * the value CreateForm returns. RegistrateParams records schemas, form name and parameters.
 * SetCacheParams stores the built form and its content in the per-instance FormCacher.
 * GetDocumentId derives an id from the registered parameters through the name creator supplied by
 * SetNameCreator. The build overloads register parameters before building and cache the result
 * afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.FormInfrastructure;
using LANBEREL.Utility.Collections;

namespace LANBEREL.WpfFormEngine
{
    public abstract class BaseFormController<T> : IFormController<T>
    {
        protected IEnumerable<IXsdSchema> _xsdDocuments;
        protected string _XamlName;
        protected IParamsCatalog<object> _formParams;
        protected LANBEREL.FormInfrastructure.Interfaces.IFormNameCreator _formNameCreator;
        protected WpfFormEngine.FormBuild.IFormBuilder _formBuilder;
        protected IFormModel _formModel;
        protected XML.IXmlLoaderFactory _xmlLoaderFactory;
        /// <summary>
        /// Created per controller instance, so each controller keeps its own cached form and
        /// content.
        /// </summary>
        protected WpfFormEngine.FormCaching.interfaces.IFormCacheStrategy _formCaher = new WpfFormEngine.FormCaching.implementation.FormCacher();

        protected readonly FormInfrastructure.FormParams.IFormNameParamsFactory _formNameParamsFactory;

        public abstract T CreateForm(byte[] doc, DisplayStyle style);

        public abstract T CreateForm(IEnumerable<IXsdSchema> xsdShemas, string nameXaml, IParamsCatalog<object> formParams);

        public abstract T CreateForm(IEnumerable<IXsdSchema> xsdShemas, string nameXaml, IParamsCatalog<object> formParams, ViewMode mode, byte[] xml);

        public abstract T CreateForm(string nameXaml, IParamsCatalog<object> formParams, byte[] xml);

        public BaseFormController(WpfFormEngine.FormBuild.IFormBuilder formBuilder, IFormModel formModel, XML.IXmlLoaderFactory xmlLoaderFactory, FormInfrastructure.FormParams.IFormNameParamsFactory formNameParamsFactory)
        {
            _formBuilder = formBuilder;
            _formModel = formModel;
            _xmlLoaderFactory = xmlLoaderFactory;
            _formNameParamsFactory = formNameParamsFactory;
        }

        public BaseFormController()
        {}

        public void SetNameCreator(LANBEREL.FormInfrastructure.Interfaces.IFormNameCreator nameCreator)
        {
            _formNameCreator = nameCreator;
        }

        /// <summary>
        /// Returns null until a name creator is set. Otherwise the id reflects whatever _formParams
        /// holds at call time.
        /// </summary>
        public string GetDocumentId()
        {
            if (_formNameCreator == null)
            {
                return null;
            }
            var  formNameParams = BuildFormNameParams();

            var value = _formNameCreator.CreateFormName(formNameParams);
           
            return value;
        }

        protected IParamsCatalog<FormInfrastructure.Enums.FormNameCreateParams> BuildFormNameParams()
        {
            return _formNameParamsFactory.CreateParams(_formParams);
        }

        /// <summary>
        /// Null or empty schemas keep the previously registered set. The name and parameters are
        /// always overwritten, even with null.
        /// </summary>
        protected void RegistrateParams(IEnumerable<IXsdSchema> xsdShemas, string nameXaml, IParamsCatalog<object> formParams)
        {
            _XamlName = nameXaml;
            if (xsdShemas!=null && xsdShemas.Count() > 0)
            {                
                _xsdDocuments = xsdShemas;
            }
            _formParams = formParams;
        }

        /// <summary>
        /// Overwrites all four cache settings. A null content clears the cached content so it is
        /// rebuilt on the next read.
        /// </summary>
        protected void SetCacheParams(System.Windows.UIElement element, DisplayStyle style, byte[] content, ViewMode mode)
        {
            _formCaher.ViewMode = mode;
            _formCaher.SetForm = element;
            _formCaher.SetStyle = style;
            _formCaher.CacheContent = content;
        }

        /// <summary>
        /// Throws when the raw document is larger than MaxFormSize.
        /// </summary>
        protected void CheckXml(byte[] xml)
        {
            if (xml.Length > Resources.VariableResourcesAccessor.MaxFormSize)
            {
                throw new System.Exception("Размер содержимого документа превышает максимально допустимый для отображения!");
            }
        }

        /// <summary>
        /// Worker info is filled only in Service or Executor mode; any other mode leaves the form
        /// unchanged.
        /// </summary>
        protected void SetWorkersInfo(System.Collections.Generic.IList<OrgStructureInteraction.Entities.IShortWorkerInfo> workers, System.Windows.UIElement form, ViewMode viewMode)
        {
            if (viewMode == ViewMode.Service || viewMode == ViewMode.Executor)
            {
                Services.WorkersDictionaryMergeService.FillWorkersInfoToControls(workers, form, viewMode);
            }
        
        }
    }
}
