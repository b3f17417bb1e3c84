/*
 * Extends the generic renderer factory for Pribevio form info with an asynchronous overload that
 * builds a renderer from a form name, parameters, view mode and raw XML bytes.
 */
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.Utility.Collections;
using LANBEREL.PrintDocuments;
using System.Threading.Tasks;
namespace LANBEREL.Pribevio.Module.Factories.FormRendering
{
    public interface IPribevioFormRendererFactory : IFormRendererFactory<IPribevioFormInfo>
    {
        Task<IFormRenderer> CreateRenderer(string formName, IParamsCatalog<object> formParams, ViewMode mode, byte[] xml, System.EventHandler<ValidationCallbackArgs> validationCallback = null);
    }
}
