using System.Windows.Controls;

namespace LANBEREL.PresentationLibrary
{
    /// <summary>
    /// Область представления, в которую помещается содержимое (список, панель деталей)
    /// </summary>
    public class PercentageView : ContentControl
    {
    }
}
