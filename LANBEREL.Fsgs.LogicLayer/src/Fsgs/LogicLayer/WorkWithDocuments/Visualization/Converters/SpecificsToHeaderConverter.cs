/*
 * Builds a row header from the meta-form row's name plus the display values of the report row's
 * S1, S2 and S3, looked up in the dictionaries given to the constructor. The report row arrives as
 * the bound value and the meta-form row as the converter parameter.
 */
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport;
using System;
using System.Linq;
using System.Windows.Data;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Converters
{
    [ValueConversion(typeof(object), typeof(string))]
    public class SpecificsToHeaderConverter : BaseConverter, IValueConverter
    {
        public SpecificsToHeaderConverter(IMetaFormDics dics)
        {
            _dics = dics;
        }
        private IMetaFormDics _dics;
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var reportRow = value as IReportRow;
            
            var row = parameter as IMetaFormRow;

            // A dictionary counts only if it holds an element with that Id and one of the row's
            // cells names the dictionary in Dic. The first such dictionary wins, and when none
            // matches the part is an empty string.
            var dic = _dics.FirstOrDefault(d => d.Elements.Any(e => e.Id == reportRow.S1) && row.Cells.Any(c => c.Dic == d.Id));
            var currentElement1 = dic == null ? "" : dic.Elements.FirstOrDefault(e => e.Id == reportRow.S1).Value;
                
            var dic2 = _dics.FirstOrDefault(d => d.Elements.Any(e => e.Id == reportRow.S2) && row.Cells.Any(c => c.Dic == d.Id));
            var currentElement2 = dic2 == null ? "" : dic2.Elements.FirstOrDefault(e => e.Id == reportRow.S2).Value;

            var dic3 = _dics.FirstOrDefault(d => d.Elements.Any(e => e.Id == reportRow.S3) && row.Cells.Any(c => c.Dic == d.Id));
            var currentElement3 = dic3 == null ? "" : dic3.Elements.FirstOrDefault(e => e.Id == reportRow.S3).Value;

            // The parts are always separated by spaces: name "R" with an S1 value "A" and no other
            // matches gives "R A  ", with two trailing spaces.
            return string.Format("{0} {1} {2} {3}", row.Name,
                                                    currentElement1 ?? "",
                                                    currentElement2 ?? "",
                                                    currentElement3 ?? "");
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
