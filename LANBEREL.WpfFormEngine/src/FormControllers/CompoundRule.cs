/*
 * Combines several rules into one that passes only when every inner rule passes.
 */
using System.Linq;
using System.Windows;

using LANBEREL.WpfFormEngine.FormControllers.FormFunction;

namespace LANBEREL.WpfFormEngine.FormControllers {
	public class CompoundRule :  ISettersRule, ISetParent{
		DependencyObject _parent;
		
		public ISettersRule[] Rules { get; set; }

		public bool Check() {
			// An empty Rules array makes Check return true, since All holds vacuously.
			return Rules.All(e => e.Check());
		}

		#region I S E T P A R E N T  -  I M P L E M M E N T

		public void  SetParent(DependencyObject value) {
			_parent = value;
			foreach (var item in Rules) {
				item.SetParent(_parent);
			}
		}

		#endregion
	}
}
