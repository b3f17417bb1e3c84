/*
 * Extends the renderer factory for form info with an asynchronous overload. That overload builds a
 * renderer from a form name, a parameter catalog, a view mode and XML bytes, with an optional
 * validation callback.
 */
using System;
using System.Threading.Tasks;
using LANBEREL.Edo.FormInfrastructure.Entities;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.Utility.Collections;


namespace LANBEREL.Edo.Module.Factories
{
    public interface IEdoFormRendererFactory: IFormRendererFactory<IFormInfo>
    {
        Task<IFormRenderer> CreateRenderer(string formName, IParamsCatalog<object> formParams, ViewMode mode, byte[] xml, EventHandler<ValidationCallbackArgs> validationCallback = null);
    }
}
