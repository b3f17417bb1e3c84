using System.Collections.Generic;
using System.Windows.Media;

namespace LANBEREL.Infrastructure.Module.Controls.Calendar.Utility
{
    /// <summary>
    /// Коллекция цветов ячейки дня в календаре.
    /// </summary>
    public class DayBrushesCollection : Dictionary<string, Brush>
    {
    }
}
