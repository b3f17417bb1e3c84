/*
 * Decides whether a report row's control is shown, from the view mode in values[0] and the row in
 * values[1]. Only Edit mode can collapse it, and the conversion works one way only.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using LANBEREL.FormInfrastructure;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Converters
{
    public class ViewModeToControlVisibilityConverter : IMultiValueConverter
    {
        #region Implementation of IMultiValueConverter

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var viewMode = (ViewMode) values[0];
            var row = (IReportRow)values[1];

            switch (viewMode)
            {
                case ViewMode.CreateNew:
                    return Visibility.Visible;
                case ViewMode.Edit:
                    if (row == null)
                        return Visibility.Collapsed;
                    // In Edit mode a null row is hidden, as is a row whose S1, S2 and S3 are all
                    // null and whose cells all hold null values. A row with no cells counts as all
                    // null, while any set value, such as S2 alone, keeps the row visible.
                    if (row.S1 == null && row.S2 == null && row.S3 == null)
                    {
                        if (row.Cells.All(c => c.Value == null))
                            return Visibility.Collapsed;
                    }
                    return Visibility.Visible;
                case ViewMode.View:
                    return Visibility.Visible;
                default:
                    return Visibility.Visible;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
