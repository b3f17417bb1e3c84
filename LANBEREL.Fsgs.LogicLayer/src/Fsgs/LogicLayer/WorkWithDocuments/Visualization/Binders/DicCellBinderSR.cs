/*
 * Binds a TextBox to a report row through a MultiBinding that joins one row property with the
 * SelectedItemID of a paging view model. SpecificsMultiConverter produces the text from both
 * values and converts edits back. A TextChanged handler then re-reads both sources into the box
 * and writes the text back after each change.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Converters;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UserControls;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Binders
{
	/// <summary>
	/// Привязчик выполняет привязку заголовка строки статотчетности к TextBox элемент.
	/// </summary>
	public class DicCellBinderSR
    {
		/// <summary>
		/// Выполнить привязку с опцией источника справочника.
		/// </summary>
		/// <param name="element">Элемент для привязки.</param>
		/// <param name="source">Источник.</param>
		/// <param name="propertySource">Свойство источника.</param>
		/// <param name="propAccess">Выражение через необходимое свойство.</param>
		/// <param name="bindingMode">Режим привязки.</param>
		public void Bind(TextBox element, IReportRow source, ICollapsedPagingViewModel propertySource, Expression<Func<IReportRow, string>> propAccess, BindingMode bindingMode)
        {
            var mb = new MultiBinding { Converter = new SpecificsMultiConverter() };
			var cellSource = new Binding()
            {
                Mode = bindingMode,
                Source = source,
            };
            var func = propAccess.Compile();
            // The compiled expression is run on source, and its string result is used as the
            // property path. It must therefore return a property name, not the property's value.
            cellSource.Path = new PropertyPath(func(source));

            var itemIdSource = new Binding()
            {
                Mode = bindingMode,
                Source = propertySource,
                Path = new PropertyPath("SelectedItemID")
            };

            mb.Bindings.Add(cellSource);
            // Order matters: the converter receives the row value first and SelectedItemID second.
            mb.Bindings.Add(itemIdSource);

            element.SetBinding(TextBox.TextProperty, mb);

            element.TextChanged += (a, b) => {
                var bindingExpression = BindingOperations.GetMultiBindingExpression(element, TextBox.TextProperty);
                bindingExpression.UpdateTarget();
                bindingExpression.UpdateSource();
            };
        }
	}
}
