/*
 * Creates an IFormRenderer for a form description and its parameters, either in a given ViewMode
 * from existing XML bytes or without them; an optional handler receives validation callbacks.
 */
using LANBEREL.Utility.Collections;
using System;
using System.Threading.Tasks;


namespace LANBEREL.FormInfrastructure.FormRendering
{
    public interface IFormRendererFactory<TIFormInfo> where TIFormInfo : class
    {
        Task<IFormRenderer> CreateRenderer(TIFormInfo formInfo, IParamsCatalog<object> formParams, ViewMode mode, byte[] xml, EventHandler<ValidationCallbackArgs> validationCallback = null);
        Task<IFormRenderer> CreateRenderer(TIFormInfo formInfo, IParamsCatalog<object> formParams, EventHandler<ValidationCallbackArgs> validationCallback = null);
    }
}
