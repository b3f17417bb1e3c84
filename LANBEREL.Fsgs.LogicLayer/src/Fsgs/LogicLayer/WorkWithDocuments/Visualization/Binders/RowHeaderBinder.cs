/*
 * Shows a row header in a TextBlock by binding to the report row itself and letting
 * SpecificsToHeaderConverter build the text.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Converters;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Binders
{
    public class RowHeaderBinder
    {
		public void Bind(TextBlock element, IReportRow source, IMetaFormRow metaFormRow, IMetaFormDics metaFormDics, BindingMode bindingMode)
        {
            // With no Path, the whole row object is the bound value. The dictionaries go to the
            // converter's constructor, and the meta-form row is passed as its parameter.
            var row = new Binding()
            {
                Mode = bindingMode,
                Source = source,
                Converter = new SpecificsToHeaderConverter(metaFormDics),
                ConverterParameter = metaFormRow
            };

            element.SetBinding(TextBlock.TextProperty, row);
        }

	}
}
