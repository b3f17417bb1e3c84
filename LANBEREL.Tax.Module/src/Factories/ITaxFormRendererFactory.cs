/*
 * Extends the generic IFormInfo renderer factory with an async overload that builds a renderer
 * from a form name, parameters, view mode and raw XML bytes.
 */
using System;
using System.Threading.Tasks;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.Utility.Collections;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.FormInfrastructure;

namespace LANBEREL.Tax.Module.Factories
{
	public interface ITaxFormRendererFactory : IFormRendererFactory<IFormInfo>
	{
        Task<IFormRenderer> CreateRenderer(string formName, IParamsCatalog<object> formParams, ViewMode mode, byte[] xml, EventHandler<ValidationCallbackArgs> validationCallback = null);
		
	}
}
