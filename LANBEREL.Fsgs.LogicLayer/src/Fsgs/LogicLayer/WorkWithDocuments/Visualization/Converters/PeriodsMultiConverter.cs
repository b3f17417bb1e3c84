/*
 * Picks the text for a period from two bound values, with index 0 as the fallback and index 1 as
 * the preferred value, and writes edits back to both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Converters
{
    public class PeriodsMultiConverter : IMultiValueConverter
    {
        #region Implementation of IMultiValueConverter

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var firstMonth = values[0];
            var month = values[1];
            
            // A null second value gives null even when the first is set; only an empty-string
            // second value falls back to the first.
            if(month == null) 
                return null;
            
            if (month.ToString() != String.Empty)
                return month.ToString();
            
            if (firstMonth != null)
                return firstMonth.ToString();
            
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            var str = value == null ? null : value.ToString();
            // The same string goes to both bindings, so an edit sets both sources alike.
            return new List<string> { str, str }.Cast<object>().ToArray();
        }

        #endregion
    }
}
