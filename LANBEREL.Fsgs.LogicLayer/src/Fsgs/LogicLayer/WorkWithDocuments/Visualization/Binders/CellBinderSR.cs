using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Converters;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UserControls;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Binders
{
 
    /// <summary>
    /// Привязчик выполняет привязку ячейки статотчетности к TextBox элементу.
    /// </summary>
    public class CellBinderSR : IBinder<TextBox, IReportCell>
    {
        /// <summary>
        /// This Binding object is replaced by every Bind call on this binder instance, so each
        /// call sets up a new object.
        /// </summary>
        private Binding _binding = new Binding();
        /// <param name="element">Элемент для привязки.</param>
        /// <param name="source">Источник.</param>
        /// <param name="propAccess">Выражение через необходимое свойство</param>
		/// <param name="bindingMode">Режим привязки.</param>
		/// <param name="converter">Опциональный конвертер.</param>
		/// <param name="trigger">Опциональная настройка тригера обновления.</param>
        public void Bind(TextBox element, IReportCell source, Expression<Func<IReportCell,string>> propAccess, BindingMode bindingMode, 
        IValueConverter converter, UpdateSourceTrigger trigger)
        {
            _binding = new Binding();
            _binding.Mode = bindingMode;
            _binding.Source = source;
            _binding.UpdateSourceTrigger = trigger;

            if (converter != null)      
            {
                _binding.Converter = converter;
            }

            _binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            _binding.Converter = new StringToDoubleConverter();
            // The compiled expression runs against the source and must return the property path as
            // text, not the cell value.
            var func = propAccess.Compile();
            _binding.Path = new PropertyPath(func(source));

            element.SetBinding(TextBox.TextProperty, _binding);
        }
		/// <param name="element">Элемент для привязки.</param>
		/// <param name="source">Источник.</param>
		/// <param name="propAccess">Выражение через необходимое свойство.</param>
		/// <param name="bindingMode">Режим привязки.</param>
        public void Bind(TextBox element, IReportCell source, Expression<Func<IReportCell, string>> propAccess, BindingMode bindingMode)
        {
            // This overload passes no converter and the default trigger to the full overload
            // above.
            Bind(element, source, propAccess, bindingMode, null, UpdateSourceTrigger.Default);
        }

		/// <summary>
		/// Привязка с опцией периода или справочника.
		/// </summary>
		/// <param name="element">Элемент для привязки.</param>
		/// <param name="source">Источник.</param>
		/// <param name="propertySource">Свойство в качестве источника,  справочник или период.</param>
		/// <param name="propAccess">Выражение через необходимое свойство.</param>
		/// <param name="bindingMode">Режим привязки.</param>
        public void Bind(TextBox element, IReportCell source, ICollapsedPagingViewModel propertySource, Expression<Func<IReportCell, string>> propAccess, BindingMode bindingMode)
        {
            // The cell value and the selected item ID reach CellsMultiConverter in the order they
            // are added below. Swapping the two Add calls changes what the converter receives.
            var mb = new MultiBinding {Converter = new CellsMultiConverter()};

            var cellSource = new Binding()
            {
                Mode = bindingMode,
                Source = source,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            var func = propAccess.Compile();
            // The path comes from evaluating the expression once, so later changes to the source
            // do not move the binding to another property.
            cellSource.Path = new PropertyPath(func(source));

            // The path "SelectedItemID" is looked up by name at run time, so renaming that view
            // model property breaks this binding without any compile error.
            var itemIdSource = new Binding()
            {
                Mode = bindingMode,
                Source = propertySource,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Path = new PropertyPath("SelectedItemID")
            };

            mb.Bindings.Add(cellSource);
            mb.Bindings.Add(itemIdSource);

            element.SetBinding(TextBox.TextProperty, mb);

            // On each text change, the target is refreshed from both sources and the text is
            // written back. This keeps the shown value in step with the current selection.
            element.TextChanged += (a, b) => {
                var bindingExpression = BindingOperations.GetMultiBindingExpression(element, TextBox.TextProperty);
                bindingExpression.UpdateTarget();
                bindingExpression.UpdateSource();
            };
        }
    }
}
