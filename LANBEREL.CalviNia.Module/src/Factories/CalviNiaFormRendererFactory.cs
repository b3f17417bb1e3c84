/*
 * Adapts CalviNia form descriptions to the shared renderer factory interface. Each overload hands
 * the form's name creator, form resource and the given parameters to an HTML renderer factory, and
 * runs that creation inside a task started by the default task factory. Callers therefore get a
 * Task, and anything the HTML factory throws surfaces through that task rather than from the call
 * itself.
 */
using System;
using System.Threading.Tasks;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.HtmlFormRenderingCore.FormRenderer;
using LANBEREL.CalviNia.FormInfrastructure;
using LANBEREL.Utility.Collections;

namespace LANBEREL.CalviNia.Module.Factories
{
    internal class CalviNiaFormRendererFactory : IFormRendererFactory<ICalviNiaFormInfo>
    {
        #region поля

        /// <summary>
        /// Builds the actual renderer; this class only wraps its result in a task.
        /// </summary>
        private readonly IHtmlFormRendererFactory _htmlRendererFactory;

        #endregion

        #region конструкторы

        public CalviNiaFormRendererFactory(IHtmlFormRendererFactory htmlRendererFactory)
        {
            _htmlRendererFactory = htmlRendererFactory;
        }

        #endregion

        #region методы

        public Task<IFormRenderer> CreateRenderer(ICalviNiaFormInfo formInfo, IParamsCatalog<object> formParams, EventHandler<ValidationCallbackArgs> validationCallback)
        {
            return Task<IFormRenderer>.Factory.StartNew(() =>
                _htmlRendererFactory.CreateRenderer(formInfo.NameCreator, formParams, formInfo.FormResource, null));
        }

        /// <summary>
        /// Same as the overload above, but it also forwards the view mode and the xml bytes through
        /// the six-argument HTML factory call.
        /// </summary>
        public Task<IFormRenderer> CreateRenderer(ICalviNiaFormInfo formInfo, IParamsCatalog<object> formParams, ViewMode mode, byte[] xml, EventHandler<ValidationCallbackArgs> validationCallback)
        {
            return Task<IFormRenderer>.Factory.StartNew(() =>
                _htmlRendererFactory.CreateRenderer(formInfo.NameCreator, formParams, formInfo.FormResource, xml, mode, null));
        }

        #endregion
    }
}
