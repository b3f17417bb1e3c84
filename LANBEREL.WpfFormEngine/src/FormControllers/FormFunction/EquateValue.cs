using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.WpfFormEngine.Services.Fuction;
using System.Windows;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction {
	/// <summary>
	/// this class is to equate value. One of the side of expression is single, another can be single or collection.
	/// Work with DEPENDENCY PROPERTY
	/// </summary>
	/// <remarks>
	/// There are such situation: A = B;
	///  A.B = C;
	///  A.B.C
	///  
	///  Variants:
	///  1) A.B.C.D, A.B.D, A.D
	///  2) A.B.C - A.B.D
	///  3) A - A.B - A.B.C = single or collection
	/// </remarks>
	public class EquateValue : IValueChange, IDisposable {
		private IFunctionServices _funcServ;

		private IEvaluatedNode _node;

		List<IValueChange> _list;

		object _value;
		string _symbol;

		public EquateValue(IEvaluatedNode node) {
			_list = new List<IValueChange>();
			_funcServ = new FunctionServises(); 
			// The left branch symbol is both the path handed to the value-change objects and the
			// name sent in notifications.
			_symbol = node.LeftBrunch.Symbol;
			_node = node;
			Draft();
		}

		private void Draft() {
			DisableObsolete();
			ExpressionEvaluate.Evaluate(_node);
			_value = _node.LeftBrunch.Value;
			// A list result registers each FrameworkElement item; other values register nothing.
			var list = _node.LeftBrunch.Value as List<object>;
			if ( list != null) {
				RegistrateCollection(list);
				return;
			}
			if ( _value is FrameworkElement) {
				var item = _value as FrameworkElement;
				RegistrateSingle(item);
			}
		}

		#region ADD/REMOVE

		private void DisableObsolete() {
			//если  что-то было в системе
			foreach (var item in _list) {
				// Frees value-change objects from an earlier evaluation so the old elements stop
				// raising events.
				item.Free();
			}
			_list.Clear();
		}

		private void RegistrateCollection(List<object> list) {
			foreach (var item in list.OfType<FrameworkElement>().ToList()) {
				RegistrateSingle(item);
			}
		}

		private void RegistrateSingle(FrameworkElement item) {
			var vc = _funcServ.GetValueChange(_symbol, item);
			vc.OnValueChanged += vc_OnValueChanged;
			_list.Add(vc);
		}

		#endregion

		#region EVENT

		void vc_OnValueChanged(object sender, ValueEventArgs e) {
			RaiseValueChange();
		}

		private void RaiseValueChange() {
			if ( OnValueChanged != null) {
				// Sends the value stored at evaluation time, not one read again.
				OnValueChanged(this, new ValueEventArgs(_symbol, _value));
			}
		}


		#endregion
		#region I V A L U E   C H A N G E   M E M B E R S

		public event EventHandler<ValueEventArgs> OnValueChanged;

		public object Value {
			get { return _value; }
		}

		/// <summary>
		/// The list is not cleared here, so GetChildren still returns the freed objects.
		/// </summary>
		public void Free() {
			OnValueChanged = null;
			foreach (var item in _list) {
				item.Free();
			}
		}

		public void Dispose() {
			Free();
		}

		#endregion

		#region S T R U C T U R E

		public IList<IValueChange> GetChildren() {
			return _list;
		}

		#endregion
	}
}
