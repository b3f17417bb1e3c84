/*
 * Contracts for sections whose items are added and removed at runtime: IDynamicSection acts on its
 * own items and exposes named templates filled by LoadTemplates, while IDynamicElement does the
 * same against a caller-supplied ItemCollection.
 */
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.WpfFormEngine.ExecutionForms {
	public interface IDynamicSection {
		void AddItem(FrameworkElement item);
		void RemoveCurrent(FrameworkElement item, int removePosition);
		void Remove(FrameworkElement item);
		/// <summary>
		/// шаблоны для динамичной секции
		/// </summary>
		UIElement[] Templates {
			get;
		}

		void LoadTemplates();

		string Name {
			get;
		}
	}
	public interface IDynamicElement {
		void AddItem(FrameworkElement item, ItemCollection Items);
		void Remove(FrameworkElement item, ItemCollection Items);

		void RemoveCurrent(FrameworkElement item, ItemCollection Items, int position);
		UIElement[] GetTemplates(string Name, ItemCollection Items);

	}
}
