using System.Windows.Controls;

namespace LANBEREL.PresentationLibrary
{
    /// <summary>
    /// Слой SwitchLayerPanel с основным содержимым
    /// </summary>
    public class DesiredView : ContentControl
    {
    }
}
