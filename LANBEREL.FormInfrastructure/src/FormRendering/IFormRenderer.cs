/*
 * A rendered form: its WPF visual, its document name and its content as bytes produced
 * asynchronously, plus the change and load state from IControlState.
 */
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Utility.Collections;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;


namespace LANBEREL.FormInfrastructure.FormRendering
{
    public interface IFormRenderer : IControlState
    {
        UIElement GetVisualForm();
        string GetDocumentName();
        Task<byte[]> GetDocumentContent(bool needUpdateDocumentName = true);
    }
}
