/*
 * Follows a dot-separated path of element names through the logical tree from a reference element
 * and exposes the value or values at its end. It raises OnValueChanged whenever any of them
 * change. The constructor splits the path, watches the root's general parent for collection
 * changes when that parent is an ItemsControl, and locates the first level of matching children.
 * Matches lead either to nested IValueChange watchers from the function service, whose events are
 * forwarded, or to end elements kept in valueList, whose IEvaluate functions are watched directly.
 * A collection change rebuilds all of this; Free detaches every subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.WpfFormEngine.Services.Fuction;
using System.Windows;
using System.Collections.Specialized;
using LANBEREL.WpfFormEngine.ExecutionForms;
using System.Windows.Controls;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction {
	public class ChainValue : IWeakEventListener, IValueChange, IDisposable {
		private IFunctionServices _funcService;
		private string _valuePath;
		private ReferenceObject Content;
		/// <summary>
		/// Nested watchers for deeper path levels; when non-empty, their values take precedence
		/// over valueList in GetValue.
		/// </summary>
		private List<IValueChange> next;
		/// <summary>
		/// the list contains individual values 
		/// </summary>
		private List<object> valueList;
		private string[] parts;

		public ChainValue(string path, ReferenceObject root) {
			_funcService = new FunctionServises();
			_valuePath = path;
			Content = root;
			// For a path "A.B.C", parts is {"A","B","C"}: parts[0] names the first level to search
			// for and parts[1] the next.
			parts = _valuePath.Split('.');
			// Only an ItemsControl general parent gets a collection listener; any other element is
			// ignored.
			RegistrateContent(Content.GeneralParent);
			//находим первый уровень
			GetNextChildren( root) ;
		}

		/// <summary>
		/// Only clears subscribers; the collection listener and function handlers are removed by
		/// Free.
		/// </summary>
		~ChainValue() {
			OnValueChanged = null;
		}

		#region C O N S T R U C T 

		private void GetNextChildren( ReferenceObject root) {
			// Each rebuild first unsubscribes from the previous watchers and end values, so
			// repeated calls do not register handlers twice.
			InitClear();
			// The search starts from the last element of the reference path.
			DependencyObject cur = root.Path[root.Path.Count - 1];
			string nameValue = null;
			nameValue = ControlHelper.GetShortName(cur as FrameworkElement);
			// If that element itself carries the first path name, registration goes to the general
			// parent instead of searching its children.
			if ( nameValue == parts[0]) {
				  RegistrateValueElements(Content.GeneralParent);
				  return;
			} else {
				nameValue = parts[0];
			}
			// взять всю коллекцию с эелемента next
			var list = LogicalTreeHelper.GetChildren(cur)
				.OfType<FrameworkElement>();
			List<FrameworkElement> elements = new List<FrameworkElement>();

			// пройти по упорядоченному списку начиная с самого первого совпадения
			foreach (var item in list) {
				// Only the first contiguous run of matching children is taken: for children named
				// X, A, A, Y, A, the two A's before Y are collected and the loop stops at Y.
				if ( ControlHelper.GetShortName(item) == nameValue ) {
					elements.Add(item);
				} else if( elements.Count != 0) {
					//если уже есть совпадения, то пропускать
					break;
				}
			}
			if ( elements.Count != 0) {
				RegistrateList( elements);			
                return;
			}
			// With no matching child, registration falls back to the element one step up the
			// reference path. If the path has a single entry, nothing is registered and Value is
			// an empty list.
			if (root.Path.Count - 2 >= 0) {
				var prev = root.Path[root.Path.Count - 2];
				RegistrateValueElements(prev);
			}
		}

		#endregion

		#region I V A L U E   C H A N G E

		/// <summary>
		/// очистить подписки на все значения (вызывается перед каждой реиницализацией)
		/// </summary>
		private void InitClear() {
			ClearValues();
			if ( next != null) {
				foreach (var item in next) {
					item.OnValueChanged -= vc_OnValueChanged;
				}
			}
			next = new List<IValueChange>();
		}

		/// <summary>
		/// удалить событие ValueChange
		/// </summary>
		private void  ClearValues() {
			if (valueList != null) {
				foreach (var item in valueList.OfType<IEvaluate>()) {
					item.Function.IsValueChanged -= Function_IsValueChanged;
				}
			}
			valueList = new List<object>();
			
		}

		/// <summary> 
		/// вызывает событие ValueChange
		/// </summary>
		private void RaiseOnValueChanged() {
			if ( OnValueChanged != null) {
				ValueEventArgs args = new ValueEventArgs(_valuePath, Value);
				OnValueChanged(this, args);
			}
		}

		#region VALUE

		/// <summary>
		/// Flattens the values of all nested watchers, spreading any that are lists. For example,
		/// watchers giving 5 and [6,7] yield [5,6,7], while a lone watcher giving 5 yields 5
		/// itself.
		/// </summary>
		private object GetValue() {
			//если есть след., брать их
			// потом добавлять все ControlValue
			var newList = new List<object>();
			if (next != null && next.Count != 0) {
				foreach (var item in next) {
					var value = item.Value;
					if ( value is List<object>) {
						var lval = value as List<object>;
						newList.AddRange(lval);
					} else {
						newList.Add(value);
					}
				}
				if ( newList.Count == 1) {
					return newList[0];
				}
				return newList;
			}
			// Without nested watchers the end values follow the same rule: one value is returned
			// bare, and none or several come back as the list.
			if ( valueList.Count == 1) {
				return valueList[0];
			}
			return valueList;
		}

		#endregion

		#region REGISTRATOR

		private void RegistrateContent(object element) {
			// для колекций
			if (element is ItemsControl) {
				var ic = element as ItemsControl;
				RegistrateItemsCollection(ic);
				return;
			}
		}

		/// <summary>
		/// регистрирует где находится наше значение
		/// </summary>
		/// <param name="list"></param>
		private void RegistrateList(List<FrameworkElement> list) {
			foreach (var item in list) {
				RegistrateValueElements(item);
			}
		}

		private void RegistrateValueChange( IValueChange vc) {
			vc.OnValueChanged += vc_OnValueChanged;
			next.Add(vc);
		}


		/// <summary>
		/// регистрирует выходные эелемнты на OnValueChange
		/// </summary>
		/// <param name="parent"></param>
		private void RegistrateValueElements(FrameworkElement parent) {
			string parentName = ControlHelper.GetShortName(parent);
			string contentName = ControlHelper.GetShortName(Content.GeneralParent);
			// When the element is the general parent, the rest of the path is resolved below it.
			// With more than two parts, each child named parts[1] gets a nested watcher for the
			// remaining path; otherwise the last part names the end elements directly.
			if (parentName == contentName) {
				//нашли совпадение, Content последний и остался путь
				// значит остались столбцы
				if ( parts.Length > 2) {
					foreach (FrameworkElement item in FormFunctionHelper.GetObjectChildrenByName(parent, parts[1]).OfType<FrameworkElement>()) {
						IValueChange vc = _funcService.GetNextValueObject(parts, item);
						RegistrateValueChange(vc);
					}
				}else {
					// обработать последнее выражение
					RegistrateCurrentValues(parent);
					return;
				}
			}else {
				// не совпадает
				IValueChange vc = _funcService.GetValueChange(_valuePath, parent);
				RegistrateValueChange(vc);
			}

		}

		/// <summary>
		/// регистрирует выходные  (OnValueChange не нужен, так как каждый форм эелемент уже встроен)
		/// </summary>
		/// <param name="parent"></param>
		private void RegistrateCurrentValues(FrameworkElement parent) {
			// взять имена контейнеров которые соответсвуем всем оставшемуся пути парта
			var list = FormFunctionHelper.GetObjectChildrenByName(parent, parts.Last());
			foreach (DependencyObject item in list) {
                // Every element named by the last path part becomes an end value; IEvaluate ones
                // are also watched.
                valueList.Add(item);
                if (item is IEvaluate ) {
                    IEvaluate eval = item as IEvaluate;
                    RegistrateIEvaluate( eval );
                }
            }
        }
        private void RegistrateIEvaluate(IEvaluate eval) {
            eval.InitFunction();
            // Removing the handler before adding it keeps a single subscription even if the same
            // element is registered again.
            eval.Function.IsValueChanged -= Function_IsValueChanged;
            eval.Function.IsValueChanged += Function_IsValueChanged;
        }


        /// <summary>
        /// регистрация при Replace в коллекции
        /// </summary>
        /// <param name="ic"></param>
        private void RegistrateItemsCollection(ItemsControl ic) {
			// A weak listener, so the items collection does not keep this object alive.
			CollectionChangedEventManager.AddListener(ic.Items, this);
		}

		#endregion

		#region EVENT

		private void vc_OnValueChanged(object sender, ValueEventArgs e) {
			RaiseOnValueChanged();
		}

		private void Function_IsValueChanged(object sender, EventArgs e) {
			RaiseOnValueChanged();
		}

		/// <summary>
		/// The listener is re-added first, because ReceiveWeakEvent removed it; then the children
		/// are found again and subscribers are notified.
		/// </summary>
		private void CollectionChanged() {
			RegistrateContent(Content.GeneralParent);
			GetNextChildren(Content);
			RaiseOnValueChanged();
		}


		#endregion

		#endregion

		#region I V A L U E   C H A N G E  I M P L E M E N T

		public object Value {
			get {
				return GetValue();
			}
		}

		public event EventHandler<ValueEventArgs> OnValueChanged;

		/// <summary>
		/// Detaches nested watchers and end-value functions through InitClear, then the collection
		/// listener and all subscribers.
		/// </summary>
		public void Free() {
			InitClear();
			// удалить событие
			if ( Content.GeneralParent is ItemsControl) {
				CollectionChangedEventManager.RemoveListener( ((ItemsControl)Content.GeneralParent).Items, this);
			}
			OnValueChanged = null;
		}

		public void  Dispose() {
			Free();
		}

		#endregion

		#region S T R U C T U R E

		/// <summary>
		/// Returns the list itself; a rebuild replaces it with a new list, so a held reference goes
		/// stale.
		/// </summary>
		public IList<IValueChange> GetChildren() {
			return next;
		}

		#endregion

		#region I W E A K E V E N T  I M P L E M E N T

		public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e) {
			if(managerType == typeof(CollectionChangedEventManager)) {
				// The listener is removed before the rebuild adds it back through
				// RegistrateContent, which keeps exactly one registration. Events from other
				// managers return false.
				CollectionChangedEventManager.RemoveListener((INotifyCollectionChanged)sender, this);
				CollectionChanged();
				return true;
			}
			return false;
		}

		#endregion
	}
}
