/*
 * Reads and writes one dependency property on the object found by Expression. It builds its target
 * and source helpers lazily on first use. Values being written first pass through Converter, which
 * defaults to a type-changing converter.
 */
using System;
using System.Text;
using System.Windows;

using LANBEREL.WpfFormEngine.FormControllers.FormFunction;

namespace LANBEREL.WpfFormEngine.FormControllers {
	/// <summary>
	/// Двухсторонний метод установки,
	/// использует DependencyPropery и Expression
	/// </summary>
	public class DependencyTwoWaySetter : ITwoWaySetter,  ISettersSource , ISetParent, ISettersTarget{
		ISettersTarget _toTarget;
		ISettersSource _toSource;
		DependencyObject _parent;

		public DependencyProperty Property{ get; set;}
		public string Expression{ get; set;}

		public IConverter Converter { get; set; }
		public DependencyTwoWaySetter() {
			Converter = new ChangeTypeConverter();
		}

		public void SetValue(object value) {
			if (_toTarget == null) {
				// The helper takes the parent when it is created; a later SetParent changes only
				// _parent, not this cached helper.
				_toTarget = new TargetDependency() { Expression =  Expression, Property = Property};
				_toTarget.SetParent(_parent);
			}
			value = Converter.Convert(value, null, Property);
			_toTarget.SetValue(value);
		}

		public object GetValue() {
			if (_toSource == null) {
				_toSource = new SourceDependency() { Expression = Expression, Property = Property };
				_toSource.SetParent(_parent);
			}
			return _toSource.GetValue();
		}

		public void SetParent(DependencyObject value) {
			_parent = value;
		}

	}
}
