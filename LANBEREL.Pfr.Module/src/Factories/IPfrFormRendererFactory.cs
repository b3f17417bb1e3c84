using System;
using System.Threading.Tasks;
using System.Windows;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Pfr.Module.Factories
{
    /// <summary>
    /// Adds to the base factory a renderer built from a form name and raw xml bytes rather than
    /// from an IPfrFormInfo; the validation callback is optional and defaults to null.
    /// </summary>
    public interface IPfrFormRendererFactory : IFormRendererFactory<IPfrFormInfo>
    {
        /// <summary>
        /// Создает рендерер с xml структурой 
        /// </summary>
        /// <param name="formName">Имя формы</param>
        /// <param name="formParams">Параметры формы</param>
        /// <param name="mode">Режим формы</param>
        /// <param name="xml">Xml-структура</param>
        Task<IFormRenderer> CreateRenderer(string formName, IParamsCatalog<object> formParams, ViewMode mode, byte[] xml, EventHandler<ValidationCallbackArgs> validationCallback = null);
    }
}
