/*
 * Adapts the HTML form renderer factory to TALREFEN form descriptions, passing each form's name
 * creator and form resource along with the parameters. Both overloads create the renderer inside
 * Task.Factory.StartNew. The caller gets a task at once, and the HTML factory call runs on a
 * thread-pool thread.
 */
using System;
using System.Threading.Tasks;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.HtmlFormRenderingCore.FormRenderer;
using LANBEREL.Talrefen.FormInfrastructure;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Talrefen.Module.Factories
{
	class TalrefenFormRendererFactory : IFormRendererFactory<ITalrefenFormInfo>
	{
		private readonly IHtmlFormRendererFactory _htmlRendererFactory;

		public TalrefenFormRendererFactory(IHtmlFormRendererFactory htmlRendererFactory)
		{
			_htmlRendererFactory = htmlRendererFactory;
		}

		public Task<IFormRenderer> CreateRenderer(ITalrefenFormInfo formInfo, IParamsCatalog<object> formParams, EventHandler<ValidationCallbackArgs> validationCallback)
		{
			return Task.Factory.StartNew(() => _htmlRendererFactory.CreateRenderer(
				formInfo.NameCreator, formParams, formInfo.FormResource));
		}

		/// <summary>
		/// Works like the first overload but also hands the XML bytes and the view mode to the HTML
		/// factory.
		/// </summary>
		public Task<IFormRenderer> CreateRenderer(ITalrefenFormInfo formInfo, IParamsCatalog<object> formParams, ViewMode mode, byte[] xml, EventHandler<ValidationCallbackArgs> validationCallback)
		{
			return Task.Factory.StartNew(() => _htmlRendererFactory.CreateRenderer(
				formInfo.NameCreator, formParams, formInfo.FormResource, xml, mode));
		}
	}
}
