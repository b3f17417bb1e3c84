using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Converters
{
    /// <summary>
    /// values[0] is the cell value, values[1] the ID selected in the dictionary; a selected ID is shown
    /// in preference to the stored value, and the text is written back to both.
    /// </summary>
    public class CellsMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var stored = values[0];
            var selected = values[1];

            if (selected != null && selected.ToString() != String.Empty)
                return selected.ToString();

            return stored == null ? null : stored.ToString();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            var str = value == null ? null : value.ToString();
            return new List<string> { str, str }.Cast<object>().ToArray();
        }
    }
}
