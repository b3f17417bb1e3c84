/*
 * Returns UIElements directly, delegating construction to the form model and sharing registration,
 * caching and worker filling with the base class. The template overload always rebuilds, while the
 * data overload and the byte-array overload return a cached form when one exists.
 * GetDocumentContent returns cached bytes, which the data overload seeds with the input XML.
 * Otherwise it asks the form model to rebuild them from the form.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using LANBEREL.FormInfrastructure;
using LANBEREL.OrgStructureInteraction.Entities;
using System.Linq;
using LANBEREL.Utility.Collections;
using FormParams = LANBEREL.FormInfrastructure.FormParams.FormParams;

namespace LANBEREL.WpfFormEngine
{

    // Логика создания формы
    internal class FormController : BaseFormController<UIElement>, IFormControllerInternal, INameControllerInternal
    {
        public FormController()
        {
        }

        public FormController(LANBEREL.WpfFormEngine.FormBuild.IFormBuilder formBuilder, IFormModel formModel, XML.IXmlLoaderFactory xmlLoaderFactory, FormInfrastructure.FormParams.IFormNameParamsFactory formNameParamsFactory) : 
            base(formBuilder, formModel, xmlLoaderFactory, formNameParamsFactory)
        {}

        public override UIElement CreateForm(IEnumerable<IXsdSchema> xsdShemas, string nameXaml, IParamsCatalog<object> formParams)
        {
            RegistrateParams(xsdShemas, nameXaml, formParams);

            // The id is added as a Func, so the name creator runs only when the value is read.
            if (!formParams.Contains(FormParams.Shared.documentid))
            {
                formParams.AddParameter(FormParams.Shared.documentid, new Func<object>(GetDocumentId));
            }
            
            UIElement form = _formModel.CreateForm(_xsdDocuments, nameXaml, formParams);

            if (formParams.Contains(FormParams.Shared.dictionaryWorkers))
            {
                SetWorkersInfo(formParams.GetParameter(FormParams.Shared.dictionaryWorkers) as IList<IShortWorkerInfo>, form, ViewMode.Service);
            }

            SetCacheParams(form, DisplayStyle.Transformed, null, ViewMode.Service);

            return form;
        }

        /// <summary>
        /// Size is checked before the cache, so oversized XML throws even when a cached form
        /// exists.
        /// </summary>
        public override UIElement CreateForm(IEnumerable<IXsdSchema> xsdShemas, string nameXaml, IParamsCatalog<object> formParams, ViewMode mode, byte[] xml)
        {
            CheckXml(xml);
            UIElement form = _formCaher.GetFormFromCache(DisplayStyle.Transformed);

            if (form == null)
            {
                RegistrateParams(xsdShemas, nameXaml, formParams);
                
                form = _formModel.CreateForm(xsdShemas, nameXaml, formParams, mode, xml);

                // Null parameters are allowed here and skip worker filling. Undefined mode, used
                // by the three-argument overload, also skips it.
                if (formParams != null)
                {
                    if (formParams.Contains(FormParams.Shared.dictionaryWorkers) && mode != ViewMode.Undefined)
                    {
                        SetWorkersInfo(formParams.GetParameter(FormParams.Shared.dictionaryWorkers) as IList<IShortWorkerInfo>, form, mode);
                    }
                }

                // Caching the input XML means GetDocumentContent later returns those exact bytes.
                SetCacheParams(form, DisplayStyle.Transformed, xml, mode);
            }
            return form;
        }

        /// <summary>
        /// Unlike the template and data overloads, this one does not cache the form it builds.
        /// </summary>
        public override UIElement CreateForm(byte[] doc, DisplayStyle style)
        {
            UIElement form = _formCaher.GetFormFromCache(style);
            if (form == null)
            {
                form = _formModel.CreateForm(doc, style);
            }            
            return form;            
        }

        public override UIElement CreateForm(string nameXaml, IParamsCatalog<object> formParams, byte[] xml)
        {
            return CreateForm(null, nameXaml, formParams, ViewMode.Undefined, xml);
        }

        /// <summary>
        /// Replaces the registered parameters as a side effect, so later GetDocumentId and content
        /// calls use these values.
        /// </summary>
        public string GetDocumentId(IParamsCatalog<object> formParams)
        {
            if (_formNameCreator == null)
            {
                return null;
            }

            _formParams = formParams;

            return _formNameCreator.CreateFormName(BuildFormNameParams());
        }

        /// <summary>
        /// Bytes produced here are cached and returned unchanged on later calls until
        /// SetCacheParams resets them.
        /// </summary>
        public byte[] GetDocumentContent(UIElement form)
        {
            byte[] content = _formCaher.CacheContent;
            
            if (content == null)
            {
                content = _formModel.GetDocumentContent(form, _xsdDocuments);
                _formCaher.CacheContent = content;
                return content;
            }

            return content;
        }
    }
}
