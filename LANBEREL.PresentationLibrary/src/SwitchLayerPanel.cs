using System.Windows.Controls;

namespace LANBEREL.PresentationLibrary
{
    /// <summary>
    /// Панель слоёв: дочерние представления (DesiredView) лежат друг над другом в одной ячейке
    /// </summary>
    public class SwitchLayerPanel : Grid
    {
    }
}
