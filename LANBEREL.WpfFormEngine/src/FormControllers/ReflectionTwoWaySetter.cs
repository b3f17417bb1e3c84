/*
 * Reads through the inherited reflection source. It writes through a ReflectionTarget created on
 * first write with the same Expression, Property and current parent.
 */
using System.Windows;

using LANBEREL.WpfFormEngine.FormControllers.FormFunction;

namespace LANBEREL.WpfFormEngine.FormControllers {
	public class ReflectionTwoWaySetter : ReflectionSource, ITwoWaySetter, ISettersSource, ISetParent, ISettersTarget {
		ISettersTarget _toTarget;
	
		public void SetValue(object value) {
			if ( _toTarget == null) {
				_toTarget = new ReflectionTarget() { Expression = Expression, Property = Property };
				_toTarget.SetParent(_parent);
			}
			_toTarget.SetValue(value);
		}

	}
}
